/*
 * Designer launch modes and the target platforms for preview.
 */
namespace Demo.Helpers;

public enum StiDesignerRunMode
{
    RunWizard,
    Recent,
    Open,
    New,
    Edit
}

public enum StiPreviewMode
{
    Flex,
    Java,
    JS,
    Net,
    Phone,
    Web,
    Wpf
}
