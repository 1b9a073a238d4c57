namespace Stimulsoft.Report.MvcDesign
{
    /// <summary>
    /// An empty type of this assembly: GetWebResourceUrl takes it to find the assembly that holds
    /// the designer's web resources.
    /// </summary>
    internal class StiEmptyObject
    {
    }
}
