/*
 * Draws the header docked at the top of each wizard page and links the last occurrence of
 * SubtitleLink inside the subtitle to SubtitleLinkTarget. Both the Subtitle and SubtitleLink
 * setters recompute the link area, so they can be set in either order.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace CrmIntegrationTool.Wizard
{
    /// <summary>
    /// Header docked at the top of a wizard page: a bold title and a subtitle whose last
    /// SubtitleLink words open SubtitleLinkTarget.
    /// </summary>
    public class WizardPagePanel : Panel
    {
        private readonly Label lblTitle = new Label { Location = new Point(20, 14), AutoSize = true, Font = new Font("Verdana", 12F, FontStyle.Bold) };
        private readonly LinkLabel lblSubtitle = new LinkLabel { Location = new Point(22, 52), AutoSize = true };
        private string _subtitleLink;

        public WizardPagePanel()
        {
            Dock = DockStyle.Top;
            Height = 91;
            BackColor = SystemColors.Window;
            Controls.Add(lblTitle);
            Controls.Add(lblSubtitle);
            // SubtitleLinkTarget is read when the link is clicked, so it may be assigned after the
            // handler is attached.
            lblSubtitle.LinkClicked += (sender, e) => Process.Start(SubtitleLinkTarget);
        }

        public string Title { get => lblTitle.Text; set => lblTitle.Text = value; }

        public string Subtitle { get => lblSubtitle.Text; set { lblSubtitle.Text = value; SetLinkArea(); } }

        public string SubtitleLink { get => _subtitleLink; set { _subtitleLink = value; SetLinkArea(); } }

        public string SubtitleLinkTarget { get; set; }

        private void SetLinkArea()
        {
            // For the subtitle "Learn more here" and the link "here", LastIndexOf gives 11 and the
            // area is (11, 4); a null or empty link, or one not found in the subtitle, gives an
            // empty area.
            var start = string.IsNullOrEmpty(_subtitleLink) ? -1 : Subtitle.LastIndexOf(_subtitleLink);
            lblSubtitle.LinkArea = start < 0 ? new LinkArea(0, 0) : new LinkArea(start, _subtitleLink.Length);
        }
    }
}
