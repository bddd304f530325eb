/*
 * Lets a property grid edit a DateTime through a drop-down date-time picker. GetEditStyle asks for
 * the drop-down, and EditValue opens the single shared picker and returns its value once the
 * drop-down closes.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace CrmIntegrationTool.Converters {
    public class DateTimePickerEditor : UITypeEditor {
        private IWindowsFormsEditorService editorService;
        /// <summary>
        /// One picker is created per editor and reused for every edit.
        /// </summary>
        private DateTimePicker picker = new DateTimePicker();

        public DateTimePickerEditor() {
            this.picker.Format = DateTimePickerFormat.Custom;
            this.picker.CustomFormat = "dd/MM/yyyy HH:mm:ss";
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            if (provider != null) {
                // If provider is null, the service cached by an earlier call is still used.
                this.editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            }

            if (this.editorService != null) {
                // The cast throws unless value is a boxed DateTime.
                this.picker.Value = (DateTime)value;
                this.editorService.DropDownControl(this.picker);
                // Returns the picker's value whether or not the user changed it.
                return this.picker.Value;
            }

            return value;
        }
    }
}
