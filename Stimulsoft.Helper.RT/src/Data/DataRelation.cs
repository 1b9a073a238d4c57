namespace Stimulsoft.Helper.RT.Data
{
    /// <summary>
    /// Links a parent table to a child table; name and tables are fixed when the relation is
    /// created.
    /// </summary>
    public sealed class DataRelation
    {
        /// <summary>
        /// Gets the name used to look up this DataRelation object from the DataRelationCollection
        /// </summary>
        public readonly string RelationName;
        /// <summary>
        /// Gets the parent table of this relation.
        /// </summary>
        public readonly DataTable ParentTable;
        /// <summary>
        /// Gets the child table of this relation.
        /// </summary>
        public readonly DataTable ChildTable;
        /// <summary>
        /// Gets the parent columns of this relation.
        /// </summary>
        public readonly DataColumnCollection ParentColumns;
        /// <summary>
        /// Gets the child columns of this relation.
        /// </summary>
        public readonly DataColumnCollection ChildColumns;

        /// <summary>
        /// Returns the relation name, which may be null if none was given.
        /// </summary>
        public override string ToString()
        {
            return this.RelationName;
        }

        public DataRelation(string relationName, DataTable parentTable, DataTable childTable)
        {
            this.RelationName = relationName;
            this.ParentTable = parentTable;
            this.ChildTable = childTable;
            // Both column sets start empty and must be filled by the caller; they are not checked
            // against the parent or child table.
            this.ParentColumns = new DataColumnCollection();
            this.ChildColumns = new DataColumnCollection();
        }
    }
}
