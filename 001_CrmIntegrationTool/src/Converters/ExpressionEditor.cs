/*
 * Opens a modal ExpressionBuilderForm to edit an expression string from a property grid. The form
 * receives the current text and the edited view, and its expression replaces the value only when
 * the dialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using CrmIntegrationTool.Forms;
using CrmIntegrationTool.ViewModel;

namespace CrmIntegrationTool.Converters {
    internal class ExpressionEditor : UITypeEditor {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            // Throws unless the edited object is a BaseView, even when no editor service is
            // available.
            BaseView view = (BaseView) context.Instance;
            
            var editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (editorService != null) {
                using (var form = new ExpressionBuilderForm()) {
                    // A null value opens the form with empty text.
                    form.Expression = value?.ToString() ?? string.Empty;
                    form.SetView(view);

                    if (editorService.ShowDialog(form) == System.Windows.Forms.DialogResult.OK) {
                        value = form.Expression;
                    }
                }
            }

            // On cancel or with no editor service, the original value comes back unchanged.
            return value;
        }
    }
}
