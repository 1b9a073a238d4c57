/*
 * Shows a system message dialog with localized buttons for the requested button set and returns
 * the button the user pressed. Each command's Id is set to the matching result value, so the
 * chosen command's Id is cast back into the result.
 */
using System;
using System.Threading.Tasks;
using Windows.UI.Popups;
using Stimulsoft.Base.Localization;

namespace Stimulsoft.Helper.RT.MessageBox
{
    public static class StiMessageBox
    {
        public static async Task<StiMessageBoxResult> ShowAsync(string text, string title, StiMessageBoxButton button)
        {
            var messageDialog = new MessageDialog(text, title);

            // The switch adds commands for Ok, OkCancel, YesNo and YesNoCancel, in that on-screen
            // order.
            switch (button)
            {
                case StiMessageBoxButton.Ok:
                    {
                        messageDialog.Commands.Add(new UICommand(StiLocalization.GetEx("Buttons", "Ok"), null, StiMessageBoxResult.Ok));
                        break;
                    }
                case StiMessageBoxButton.OkCancel:
                    {
                        messageDialog.Commands.Add(new UICommand(StiLocalization.GetEx("Buttons", "Ok"), null, StiMessageBoxResult.Ok));
                        messageDialog.Commands.Add(new UICommand(StiLocalization.GetEx("Buttons", "Cancel"), null, StiMessageBoxResult.Cancel));
                        break;
                    }
                case StiMessageBoxButton.YesNo:
                    {
                        messageDialog.Commands.Add(new UICommand(StiLocalization.GetEx("Buttons", "Yes"), null, StiMessageBoxResult.Yes));
                        messageDialog.Commands.Add(new UICommand(StiLocalization.GetEx("Buttons", "No"), null, StiMessageBoxResult.No));
                        break;
                    }
                case StiMessageBoxButton.YesNoCancel:
                    {
                        messageDialog.Commands.Add(new UICommand(StiLocalization.GetEx("Buttons", "Yes"), null, StiMessageBoxResult.Yes));
                        messageDialog.Commands.Add(new UICommand(StiLocalization.GetEx("Buttons", "No"), null, StiMessageBoxResult.No));
                        messageDialog.Commands.Add(new UICommand(StiLocalization.GetEx("Buttons", "Cancel"), null, StiMessageBoxResult.Cancel));
                        break;
                    }
            }

            // The first added command, Ok or Yes, becomes the default for the Enter key.
            messageDialog.DefaultCommandIndex = 0;

            var command = await messageDialog.ShowAsync();
            // Unboxes the result value stored as the command Id when the command was created.
            return (StiMessageBoxResult)command.Id;
        }
    }
}
