/*
 * Provides text editing inside the report preview. StiEditorTextBox is a bordered TextBox that is
 * placed through a transform, and StiTextEditor gathers the editable components of the rendered
 * report, tracks which one is active and writes edited text back into it. Open marks every
 * editable component Selected, lists the non-checkbox ones for cycling, builds the editor and
 * activates the first one. Tab saves and removes the editor, moves to the next component and
 * builds a new editor; Escape asks the viewer to close editing. Close saves through DestroyEditor
 * and then resets the highlight state of every rendered component.
 */
using System;
using System.Collections.Generic;
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Viewer.RT.Viewer.Editor
{
    /// <summary>
    /// A TextEditor.
    /// </summary>
    internal sealed class StiEditorTextBox : TextBox
    {
        #region Methods
        /// <summary>
        /// Returns early when the current opacity is already within 0.001 of the target. Otherwise
        /// it animates from the current opacity to the target once the delay has passed.
        /// </summary>
        public void AnimateOpacityTo(double opacity, TimeSpan duration, TimeSpan delay)
        {
            if (Math.Abs(Opacity - opacity) < 0.001) return;

            var sb = new Storyboard();

            var animation = new DoubleAnimation
            {
                From = Opacity,
                To = opacity,
                Duration = duration,
                BeginTime = delay
            };
            Storyboard.SetTarget(animation, this);
            Storyboard.SetTargetProperty(animation, "Opacity");
            sb.Children.Add(animation);

            sb.Begin();
        }

        #endregion

        #region Properties
        /// <summary>
        /// In the transform group the scale is applied first and the translation second, so Left
        /// and Top offsets are not scaled.
        /// </summary>
        private readonly TranslateTransform _translateTransform;
        private readonly ScaleTransform _scaleTransform;
        
        /// <summary>
        /// Write-only setters that move the box through the translate transform instead of through
        /// Canvas attached properties.
        /// </summary>
        public double Left { set { _translateTransform.X = value; } }
        public double Top { set { _translateTransform.Y = value; } }
        #endregion

        #region Constructors
        public StiEditorTextBox()
        {
            _translateTransform = new TranslateTransform();
            _scaleTransform = new ScaleTransform();

            BorderBrush = new SolidColorBrush(StiOptions.Viewer.HighlightActiveBorderColor);
            BorderThickness = new Thickness(2);
            var tg = new TransformGroup();
            tg.Children.Add(_scaleTransform);
            tg.Children.Add(_translateTransform);
            RenderTransform = tg;

            Width = 200;
            Height = 280;
            // Gives each box a unique name that starts with a letter: "n" followed by the 32 hex
            // digits of a new GUID with the hyphens removed.
            Name = "n" + Guid.NewGuid().ToString().Replace("-", string.Empty);
        }
        #endregion
    }

    /// <summary>
    /// Represents a class witch realize the text editing in the preview.
    /// </summary>
	internal sealed partial class StiTextEditor
	{
        #region Fields
        /// <summary>
        /// Components holds the editable components that Tab cycles through, without check boxes;
        /// AllComponents also includes the check boxes.
        /// </summary>
        public readonly List<StiComponent> Components = new List<StiComponent>();
        public readonly List<StiComponent> AllComponents = new List<StiComponent>();
        /// <summary>
        /// Position of the active component in Components; Component returns null whenever Index is
        /// not below Count, for example when the list is empty.
        /// </summary>
        public int Index;
        public StiEditorTextBox Editor;
        private StiViewerControl _viewer;
        #endregion

        #region Properties
        public StiComponent Component
        {
            get
            {
                return Components.Count > Index ? Components[Index] : null;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Demotes the active component to Selected, advances and wraps around: with 3 components,
        /// Index 2 becomes 3 and then 0, and that component is made Active. If there is no active
        /// component, it only resets Index to 0.
        /// </summary>
        private void Next(StiViewerControl viewerControl)
        {
            if (Component == null)
            {
                Index = 0;
            }
            else
            {
                Component.HighlightState = StiHighlightState.Selected;
                Index++;
                if (Index >= Components.Count) Index = 0;
                Component.HighlightState = StiHighlightState.Active;
            }

            viewerControl.UpdateHighlightsPlacement();
        }

        /// <summary>
        /// Mirror of Next: with 3 components, Index 0 becomes -1 and wraps to 2.
        /// </summary>
        public void Prev(StiViewerControl viewerControl)
        {
            if (Component == null)
            {
                Index = 0;
            }
            else
            {
                Component.HighlightState = StiHighlightState.Selected;
                Index--;
                if (Index < 0) Index = Components.Count - 1;
                Component.HighlightState = StiHighlightState.Active;
            }

            viewerControl.UpdateHighlightsPlacement();
        }

		public void First(StiViewerControl viewerControl)
		{
            Index = 0; 
            if (Component != null) Component.HighlightState = StiHighlightState.Active;

            viewerControl.UpdateHighlightsPlacement();
        }

        /// <summary>
        /// Does nothing when no editor exists. Otherwise it raises the end-editing event, writes
        /// the box text into the active component and redraws it; the cast requires that component
        /// to implement IStiText. It then raises the close event and removes the box, and nulling
        /// Editor makes a second call return early.
        /// </summary>
        public void DestroyEditor(StiViewerControl viewerControl)
        {
            if (Editor == null) return;

            if (Components != null)
            {
                if (Index >= 0 && Index < Components.Count)
                {
                    var comp = Components[Index];
                    StiOptions.Engine.GlobalEvents.InvokeEndEditingInPreview(comp);
                    ((IStiText)comp).Text.Value = Editor.Text;
                    viewerControl.InvalidateVisualComponent(comp);
                }
            }
            StiOptions.Viewer.InvokeTextEditorClose(viewerControl, Editor);
            viewerControl.View.RemoveControl(Editor);
            Editor = null;
        }

        /// <summary>
        /// Returns without any change when the viewer has no report. The lists are rebuilt from
        /// scratch on every open and Index is reset, so components from an earlier session do not
        /// carry over.
        /// </summary>
        public void Open(StiViewerControl viewerControl)
        {
            var report = viewerControl.Report;
            if (report == null) return;
            _viewer = viewerControl;

            StiOptions.Engine.GlobalEvents.InvokeEnableEditorMode(report);

            Index = 0;
            Components.Clear();
            AllComponents.Clear();

            foreach (StiPage page in report.RenderedPages)
            {
                StiComponentsCollection comps = page.GetComponents();
                foreach (StiComponent comp in comps)
                {
                    var editable = comp as IStiEditable;
                    if (editable == null || !editable.Editable) continue;

                    comp.HighlightState = StiHighlightState.Selected;
                    // Check boxes are highlighted as editable but are kept out of the text-editing
                    // cycle.
                    if (!(comp is StiCheckBox))
                        Components.Add(comp);
                    AllComponents.Add(comp);
                }
            }

            CreateEditor(viewerControl);
            First(viewerControl);
        }

        /// <summary>
        /// The active text is saved first through DestroyEditor. Highlight state is then reset on
        /// every rendered component, editable or not, and the viewer reference is dropped, which
        /// makes the key handlers ignore input afterwards.
        /// </summary>
        public void Close(StiViewerControl viewerControl)
        {
            DestroyEditor(viewerControl);

            if (viewerControl.Report != null)
            {
                foreach (StiPage page in viewerControl.Report.RenderedPages)
                {
                    StiComponentsCollection comps = page.GetComponents();
                    foreach (StiComponent comp in comps)
                    {
                        comp.HighlightState = StiHighlightState.Unknown;
                    }
                }

                viewerControl.UpdateHighlightsPlacement();
            }

            _viewer = null;
        }

        /// <summary>
        /// On Tab, the editor is destroyed before Next moves on, so the typed text is saved to the
        /// component that was being edited and not to the next one.
        /// </summary>
        private void TextBoxKeyDown(object sender, KeyRoutedEventArgs e)
        {
            switch (e.Key)
            {
                case Windows.System.VirtualKey.Tab:
                    e.Handled = true;
                    if (_viewer != null)
                    {
                        DestroyEditor(_viewer);
                        Next(_viewer);
                        CreateEditor(_viewer);
                    }
                    break;

                case Windows.System.VirtualKey.Escape:
                    e.Handled = true;
                    if (_viewer != null)
                        _viewer.CloseEditor();
                    break;
            }
        }

        /// <summary>
        /// Any change to the text marks the viewer's report as edited, even before the text is
        /// saved.
        /// </summary>
        private void TextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            if (_viewer != null && _viewer.Report != null)
                _viewer.Report.IsEditedInViewer = true;
        }

        /// <summary>
        /// Focus is requested only after the box is loaded.
        /// </summary>
        private void TextBoxLoaded(object sender, RoutedEventArgs e)
        {
            Editor.Focus(FocusState.Programmatic);
        }
        #endregion

    }
}
