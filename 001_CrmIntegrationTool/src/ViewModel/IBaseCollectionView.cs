/*
 * Contract for editing an ordered collection of views by adding, removing, moving items, or
 * replacing them all.
 */
using System;
using System.Collections.Generic;

namespace CrmIntegrationTool.ViewModel
{
    interface IBaseCollectionView
    {
        BaseView New(Type type = null);

        void Remove(BaseView view);

        void Up(BaseView baseView);

        void Down(BaseView baseView);

        void ResetItems(List<BaseView> baseViews);
    }
}
