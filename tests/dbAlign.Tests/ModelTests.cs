/*
 * Builds columns, tables, indexes and foreign keys by hand, one array slot per connection, and
 * checks the difference markers and the IsImportantDifference tests that read them. Column fills a
 * column's per-connection arrays from pipe-separated specs. Table adds those columns to a table
 * and calls SetColumnTablePresent after IsPresent and Columns are filled. Markers joins the marker
 * strings with commas, so an empty field means no difference of that kind.
 */
using Xunit;

namespace dbAlign.Tests
{
    public class ModelTests
    {
        // one "datatype|nullable|default|order" a connection, empty where the column is absent
        static clsColumn Column(params string[] connections)
        {
            // Sized by connection count; an empty spec skips its slot and leaves that connection's
            // entries unset, so the column counts as absent there.
            clsColumn column = new clsColumn("c", connections.Length);
            for (int i = 0; i < connections.Length; i++)
            {
                if (connections[i].Length == 0) { continue; }
                string[] parts = connections[i].Split('|');
                column.Definition[i] = connections[i];
                column.Datatype[i] = parts[0];
                column.Nullable[i] = parts[1];
                column.Default[i] = parts[2];
                // The fourth part must be an integer, otherwise int.Parse throws.
                column.Order[i] = int.Parse(parts[3]);
            }
            return column;
        }

        static string Markers(clsColumn c)
        {
            // Field order is datatype, nullable, default, orphan, misalign; the tests below expect
            // 't', 'n', 'd', 'o' and '#'.
            return string.Join(",", c.MatchAnyMismatchDatatype, c.MatchAnyMismatchNullable, c.MatchAnyMismatchDefault, c.MatchAnyOrphan, c.MatchAnyMisalign);
        }

        static string Markers(clsTable t)
        {
            // Starts with AnyOrphanTable, which is 'p' when the table is missing from some
            // connection, followed by the markers taken from the columns.
            return string.Join(",", t.AnyOrphanTable, t.MatchAnyMismatchDatatype, t.MatchAnyMismatchNullable, t.MatchAnyMismatchDefault, t.MatchAnyOrphan, t.MatchAnyMisalign);
        }

        static clsTable Table(bool[] isPresent, params clsColumn[] columns)
        {
            clsTable table = new clsTable(false, "dbo", "t", isPresent.Length);
            isPresent.CopyTo(table.IsPresent, 0);
            for (int i = 0; i < columns.Length; i++) { table.Columns.Add("c" + i, columns[i]); }
            // Runs last; the orphan test below shows that afterwards a column is not an orphan
            // where its whole table is absent.
            table.SetColumnTablePresent();
            return table;
        }

        [Fact]
        public void EachColumnDifferenceGivesItsOwnMarker()
        {
            // Each difference sets only its own marker; order 1 against 2 gives the misalignment
            // marker '#'.
            Assert.Equal(",,,,", Markers(Column("int|nulls|<none>|1", "int|nulls|<none>|1")));
            Assert.Equal("t,,,,", Markers(Column("int|nulls|<none>|1", "bigint|nulls|<none>|1")));
            Assert.Equal(",n,,,", Markers(Column("int|nulls|<none>|1", "int|no nulls|<none>|1")));
            Assert.Equal(",,d,,", Markers(Column("int|nulls|<none>|1", "int|nulls|((0))|1")));
            Assert.Equal(",,,,#", Markers(Column("int|nulls|<none>|1", "int|nulls|<none>|2")));
            // an absent column is an orphan and takes no part in the other comparisons
            Assert.Equal(",,,o,", Markers(Column("int|nulls|<none>|3", "", "int|nulls|<none>|3")));
        }

        [Fact]
        public void AColumnIsAnOrphanOnlyWhereItsTableExists()
        {
            // The table is absent in connection 1, so the column missing there is no orphan and
            // only 'p' shows.
            clsTable missingTable = Table(new[] { true, false }, Column("int|nulls|<none>|1", ""));
            Assert.Equal("p,,,,,", Markers(missingTable));
            Assert.Equal(string.Empty, missingTable.Columns["c0"].MatchAnyOrphan);

            clsTable missingColumn = Table(new[] { true, true }, Column("int|nulls|<none>|1", "int|nulls|<none>|1"), Column("int|nulls|<none>|2", ""));
            // With the table in both connections, c1 missing from connection 1 makes the table
            // report 'o'.
            Assert.Equal(",,,,o,", Markers(missingColumn));
        }

        [Fact]
        public void TableMarkersFollowTheirColumnsAndImportanceFollowsTheBoxes()
        {
            clsTable table = Table(new[] { true, true }, Column("int|nulls|<none>|1", "bigint|nulls|<none>|1"), Column("int|nulls|<none>|2", "int|nulls|((0))|2"));
            // Table markers gather their columns: c0's bigint gives 't' and c1's default gives
            // 'd'.
            Assert.Equal(",t,,d,,", Markers(table));
            // These results fit flags that follow the Markers order: the second (datatype) or
            // fourth (default) makes the table important, while the other four, whose kinds are
            // absent, do not.
            Assert.True(table.IsImportantDifference(false, true, false, false, false, false));
            Assert.True(table.IsImportantDifference(false, false, false, true, false, false));
            Assert.False(table.IsImportantDifference(true, false, true, false, true, true));
            // A column takes five flags in its own Markers order, so the first, datatype, picks up
            // c0's int against bigint.
            Assert.True(table.Columns["c0"].IsImportantDifference(true, false, false, false, false));
            Assert.False(table.Columns["c0"].IsImportantDifference(false, true, true, true, true));

            clsTable missingTable = Table(new[] { false, true }, Column("", "int|nulls|<none>|1"));
            // A table missing from connection 0 is important only through the first flag, the
            // orphan table.
            Assert.True(missingTable.IsImportantDifference(true, false, false, false, false, false));
            Assert.False(missingTable.IsImportantDifference(false, true, true, true, true, true));
        }

        [Fact]
        public void IndexMarkersCompareNamesWithoutCaseAndPropertiesWherePresent()
        {
            // Three connections with two filled: 'ix_a' and 'IX_A' match without case, and the
            // empty third slot makes the index an orphan.
            clsIndex index = new clsIndex("dbo.t", "+a\n", 3);
            index.Names[0] = "ix_a"; index.Properties[0] = "nonclustered";
            index.Names[1] = "IX_A"; index.Properties[1] = "nonclustered";
            Assert.Equal(",,o", string.Join(",", index.AnyMismatchName, index.AnyMismatchProperties, index.AnyOrphan));
            Assert.True(index.IsImportantDifference(false, false, true));
            Assert.False(index.IsImportantDifference(true, true, false));

            index.Names[2] = "ix_t_a"; index.Properties[2] = "nonclustered|unique";
            // Filling the third slot removes the orphan; a different name gives 'n' and a
            // different property string gives 'p'.
            Assert.Equal("n,p,", string.Join(",", index.AnyMismatchName, index.AnyMismatchProperties, index.AnyOrphan));
            Assert.True(index.IsImportantDifference(true, false, false));
            Assert.True(index.IsImportantDifference(false, true, false));
        }

        [Fact]
        public void ForeignKeyMarkersCompareTheNamesStoredPerConnection()
        {
            clsForeignKey foreignKey = new clsForeignKey("dbo.o.c_id", "dbo.c.id", 2);
            // A name set only in slot 0 makes the key an orphan; the second flag picks that up.
            foreignKey.Name[0] = "fk_o_c";
            Assert.Equal(",o", foreignKey.AnyMismatchName + "," + foreignKey.AnyOrphan);
            Assert.True(foreignKey.IsImportantDifference(false, true));

            foreignKey.Name[1] = "FK_O_C";
            Assert.Equal(",", foreignKey.AnyMismatchName + "," + foreignKey.AnyOrphan);
            foreignKey.Name[1] = "fk_order_customer";
            // Names are compared without case, so only a truly different name gives 'n', which the
            // first flag picks up.
            Assert.Equal("n,", foreignKey.AnyMismatchName + "," + foreignKey.AnyOrphan);
            Assert.True(foreignKey.IsImportantDifference(true, false));
            Assert.False(foreignKey.IsImportantDifference(false, true));
        }
    }
}
