using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CrmIntegration;
using CrmIntegrationTool.Controls;
using CrmIntegrationTool.Forms;
using CrmIntegrationTool.ViewModel;

namespace CrmIntegrationTool
{
    /// <summary>
    /// The template editor: the template tree on the left, the property grid of the selected view
    /// beside it, and the panel that the selected view provides, if any, on the right. The title
    /// carries a star while the template has unsaved changes.
    /// </summary>
    public class MainForm : Form
    {
        private TemplateView _templateView;
        private string _fileName;
        private BaseView _selectedView;

        private MenuStrip menuStrip;
        private SplitContainer mainSplitContainer;
        private SplitContainer viewSplitContainer;
        private TemplateTree templateTree;
        private PropertyGrid propertyGrid;
        private Panel panelHost;

        public MainForm()
        {
            // One factory, and so one container, serves every debug run while the window is open.
            ProcessorFactory = new CrmProcessorStandaloneFactory();

            InitializeComponent();
            UpdateTitle();
        }

        internal CrmProcessorStandaloneFactory ProcessorFactory { get; }

        internal TemplateView TemplateView => _templateView;

        internal void OpenTemplate(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                SetTemplate(CrmTemplateFuncs.Read(stream), fileName);
            }
        }

        internal void SaveTemplate(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                CrmTemplateFuncs.Write(stream, _templateView.Template);
            }

            _fileName = fileName;
            _templateView.SetDirty(false);
        }

        private void SetTemplate(CrmIntegrationTemplate template, string fileName)
        {
            _templateView = new TemplateView(template);
            _fileName = fileName;
            _templateView.IsSetDirty += TemplateView_IsSetDirty;
            templateTree.SetRoot(_templateView);
            SelectView(_templateView);
            // A template that came from the wizard has never been saved.
            _templateView.SetDirty(fileName == null);
        }

        private void TemplateView_IsSetDirty(object sender, EventArgs e)
        {
            UpdateTitle();
            // Edits made in a panel show in the grid once the edit has returned.
            if (IsHandleCreated)
                BeginInvoke(new Action(propertyGrid.Refresh));
        }

        private void UpdateTitle()
        {
            var text = "CRM Integration Tool";
            if (_templateView != null)
                text += " - " + (_fileName == null ? "Untitled" : Path.GetFileName(_fileName)) + (_templateView.IsDirty ? " *" : "");
            Text = text;
            saveToolStripMenuItem.Enabled = saveAsToolStripMenuItem.Enabled = _templateView != null;
        }

        private void SelectView(BaseView view)
        {
            _selectedView = view;
            propertyGrid.SelectedObject = view;
            ShowPanel();
        }

        private void ShowPanel()
        {
            foreach (Control control in panelHost.Controls)
                control.Dispose();
            panelHost.Controls.Clear();

            if (_selectedView is IUiPanelProvider provider)
            {
                var panel = provider.GetPanel();
                panel.Dock = DockStyle.Fill;
                panelHost.Controls.Add(panel);
            }
        }

        /// <summary>
        /// Asks before unsaved changes are lost; false keeps the current template.
        /// </summary>
        private bool CanDiscardChanges()
        {
            if (_templateView == null || !_templateView.IsDirty)
                return true;

            switch (MessageBox.Show(this, "The template has unsaved changes. Save them?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    return Save();
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        private bool Save()
        {
            if (_fileName == null)
                return SaveAs();

            return TrySave(_fileName);
        }

        private bool SaveAs()
        {
            using (var dialog = new SaveFileDialog { Filter = "Templates (*.xml)|*.xml|All files (*.*)|*.*", FileName = _fileName ?? _templateView.Name })
            {
                return dialog.ShowDialog(this) == DialogResult.OK && TrySave(dialog.FileName);
            }
        }

        private bool TrySave(string fileName)
        {
            try
            {
                SaveTemplate(fileName);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Unable to save the template: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void NewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CanDiscardChanges())
                return;

            using (var wizard = new WizardForm())
            {
                if (wizard.ShowDialog(this) == DialogResult.OK)
                    SetTemplate(wizard.Template, null);
            }
        }

        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CanDiscardChanges())
                return;

            using (var dialog = new OpenFileDialog { Filter = "Templates (*.xml)|*.xml|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                try
                {
                    OpenTemplate(dialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Unable to open the template: " + (ex.InnerException ?? ex).Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!CanDiscardChanges())
                e.Cancel = true;

            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ProcessorFactory.Dispose();

            base.Dispose(disposing);
        }

        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;

        private void InitializeComponent()
        {
            menuStrip = new MenuStrip();
            mainSplitContainer = new SplitContainer();
            viewSplitContainer = new SplitContainer();
            templateTree = new TemplateTree();
            propertyGrid = new PropertyGrid();
            panelHost = new Panel();
            SuspendLayout();

            var fileMenu = new ToolStripMenuItem("&File");
            fileMenu.DropDownItems.Add(new ToolStripMenuItem("&New...", null, NewToolStripMenuItem_Click, Keys.Control | Keys.N));
            fileMenu.DropDownItems.Add(new ToolStripMenuItem("&Open...", null, OpenToolStripMenuItem_Click, Keys.Control | Keys.O));
            saveToolStripMenuItem = new ToolStripMenuItem("&Save", null, (o, e) => Save(), Keys.Control | Keys.S);
            saveAsToolStripMenuItem = new ToolStripMenuItem("Save &As...", null, (o, e) => SaveAs());
            fileMenu.DropDownItems.Add(saveToolStripMenuItem);
            fileMenu.DropDownItems.Add(saveAsToolStripMenuItem);
            fileMenu.DropDownItems.Add(new ToolStripSeparator());
            fileMenu.DropDownItems.Add(new ToolStripMenuItem("E&xit", null, (o, e) => Close()));
            menuStrip.Items.Add(fileMenu);
            menuStrip.Name = "menuStrip";

            templateTree.Dock = DockStyle.Fill;
            templateTree.Name = "templateTree";
            templateTree.ViewSelected += (o, view) => SelectView(view);

            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.Name = "propertyGrid";
            // A grid edit may change what the panel shows, such as the scenario type.
            propertyGrid.PropertyValueChanged += (o, e) => ShowPanel();

            panelHost.Dock = DockStyle.Fill;
            panelHost.Name = "panelHost";

            viewSplitContainer.Dock = DockStyle.Fill;
            viewSplitContainer.Panel1.Controls.Add(propertyGrid);
            viewSplitContainer.Panel2.Controls.Add(panelHost);

            mainSplitContainer.Dock = DockStyle.Fill;
            mainSplitContainer.Panel1.Controls.Add(templateTree);
            mainSplitContainer.Panel2.Controls.Add(viewSplitContainer);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1200, 760);
            Controls.Add(mainSplitContainer);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();

            mainSplitContainer.SplitterDistance = 300;
            viewSplitContainer.SplitterDistance = 420;
        }
    }
}
