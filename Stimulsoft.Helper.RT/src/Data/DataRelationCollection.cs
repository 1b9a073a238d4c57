/*
 * Finds a relation by name with a linear scan in insertion order, so a duplicated name resolves to
 * the relation added earliest.
 */
namespace Stimulsoft.Helper.RT.Data
{
    public sealed class DataRelationCollection : InternalDataCollectionBase<DataRelation>
    {
        /// <summary>
        /// The first relation of that name, or null.
        /// </summary>
        public DataRelation this[string relationName]
        {
            get
            {
                foreach (DataRelation relation in this)
                {
                    // The match is ordinal and case-sensitive.
                    if (relation.RelationName == relationName) return relation;
                }
                return null;
            }
        }
    }
}
