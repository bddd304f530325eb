/*
 * Pairs a display name with a callback that receives the view it acts on; both are fixed once the
 * struct is built.
 */
using System;

namespace CrmIntegrationTool.ViewModel
{
    public struct ViewAction
    {
        public readonly string Name;
        public readonly Action<BaseView> Execute;

        public ViewAction(string name, Action<BaseView> action)
        {
            this.Name = name;
            this.Execute = action;
        }

    }
}
