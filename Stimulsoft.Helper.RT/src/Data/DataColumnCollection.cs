/*
 * The ordered column list of a table; it adds nothing to its base, so adding or removing a column
 * triggers no extra work.
 */
namespace Stimulsoft.Helper.RT.Data
{
    public sealed class DataColumnCollection : InternalDataCollectionBase<DataColumn>
    {
    }
}
