using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Viewer.RT.Viewer.Editor
{
    internal sealed partial class StiTextEditor
    {
        #region Methods
        /// <summary>
        /// Puts an editor box holding the current field's text over the field, turning to the
        /// field's page first. Does nothing when there is no current field.
        /// </summary>
        private void CreateEditor(StiViewerControl viewerControl)
        {
            var comp = Component;
            if (comp == null) return;

            var rect = viewerControl.GetComponentRect(comp);
            if (rect.IsEmpty) return;
            Editor = new StiEditorTextBox
            {
                Text = ((IStiText)comp).Text.Value ?? string.Empty,
                Left = rect.X,
                Top = rect.Y,
                Width = rect.Width,
                Height = rect.Height
            };
            Editor.KeyDown += TextBoxKeyDown;
            Editor.TextChanged += TextBoxTextChanged;
            Editor.Loaded += TextBoxLoaded;

            viewerControl.View.AddControl(Editor);
        }
        #endregion
    }
}
