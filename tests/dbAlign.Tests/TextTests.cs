/*
 * Checks AppUtility.ConformString and the classes that compare definition texts across
 * connections. Definition copies one text per connection into a clsTextDefinition. AnyMismatchText
 * takes three options and returns one marker: '~' for spacing or comments only, 'c' for case only,
 * 'x' for other text. SetVersions must run before Version is read; it numbers distinct raw and
 * conformed texts in order of first appearance.
 */
using Xunit;

namespace dbAlign.Tests
{
    public class TextTests
    {
        static clsTextDefinition Definition(params string[] texts)
        {
            clsTextDefinition definition = new clsTextDefinition("dbo.v", texts.Length);
            texts.CopyTo(definition.Text, 0);
            return definition;
        }

        [Fact]
        public void ConformStringRemovesCommentsBracketsSpacingAndTrailingSemicolonsButKeepsCase()
        {
            // Line comments end at the newline, block comments may span lines, and the spaces left
            // behind collapse to one.
            Assert.Equal("select a, b from t", AppUtility.ConformString("select a, -- the key\nb /* all\n of it */ from t"));
            Assert.Equal("select a from dbo.t", AppUtility.ConformString("select [a] from [dbo].[t]"));
            // Tabs, line breaks and runs of spaces collapse to one space and the ends are trimmed,
            // but case is kept.
            Assert.Equal("Select A from T", AppUtility.ConformString("  Select\tA\r\n\n  from   T  "));
            // Trailing semicolons are removed even when separated by a line break.
            Assert.Equal("select a from t", AppUtility.ConformString("select a from t;\n ;"));
        }

        [Fact]
        public void DefinitionsDifferingInFormattingCaseOrTextGetTheirMarkers()
        {
            Assert.Equal(string.Empty, Definition("select a from t", "select a from t").AnyMismatchText(true, false, false));
            Assert.Equal("~", Definition("select a from t", "select  a -- x\nfrom t").AnyMismatchText(true, false, false));
            Assert.Equal("c", Definition("select a from t", "SELECT A FROM T").AnyMismatchText(true, false, false));
            Assert.Equal("x", Definition("select a from t", "select b from t").AnyMismatchText(true, false, false));

            // SQL Server's options drop brackets and trailing semicolons before comparing
            Assert.Equal(string.Empty, Definition("select [a] from t;", "select a from t").AnyMismatchText(false, true, true));
            // With all three options off, the bracket and semicolon difference counts as other
            // text, 'x'.
            Assert.Equal("x", Definition("select [a] from t;", "select a from t").AnyMismatchText(false, false, false));

            clsTextDefinition formatting = Definition("select a from t", "select  a from t");
            // A spacing-only difference is important with the second flag set; the flags set in
            // the second call do not pick it up.
            Assert.True(formatting.IsImportantDifference(false, true, false, false, true, false, false));
            Assert.False(formatting.IsImportantDifference(true, false, true, true, true, false, false));
        }

        [Fact]
        public void VersionsNumberTheRawAndConformedTextsAndMarkUnavailableAndOrphans()
        {
            clsTextDefinition definition = Definition("select a from t", "select  a from t", "select b from t");
            // Texts 1 and 2 differ only in spacing, so they share conformed v1 while their raw
            // numbers are v1 and v2; text 3 is new in both.
            definition.SetVersions(true, false, false);
            Assert.Equal(new[] { "raw v1 ( conformed v1 )", "raw v2 ( conformed v1 )", "raw v3 ( conformed v2 )" }, definition.Version);

            definition = Definition("select a from t", string.Empty, "* INSUFFICENT PRIVILEGES TO SEE VIEW DEFINITION *");
            definition.IsDefinitionUnavailable[2] = true;
            definition.SetVersions(false, false, false);
            // An empty text gets an empty version and makes the definition an orphan; a slot
            // flagged unavailable shows '*unavailable*' and sets '?'.
            Assert.Equal(new[] { "version 1", string.Empty, "*unavailable*" }, definition.Version);
            Assert.Equal("?", definition.AnyUnavailable);
            Assert.Equal("o", definition.AnyOrphan);
            // Either the third or the fourth flag alone makes this definition important.
            Assert.True(definition.IsImportantDifference(false, false, false, true, false, false, false));
            Assert.True(definition.IsImportantDifference(false, false, true, false, false, false, false));
        }

        [Fact]
        public void TheOlderDefinitionClassesCountAMissingCopyAsAnOrphanOnly()
        {
            clsFunction function = new clsFunction("dbo.f", 2);
            function.Text[0] = "select a from t";
            // In these classes an absent copy is not a text difference; only the third flag,
            // orphan, reports it.
            Assert.False(function.IsImportantDifference(true, true, false));
            Assert.True(function.IsImportantDifference(false, false, true));

            clsViewDef view = new clsViewDef("dbo.v", 2);
            view.Text[1] = "select a from t";
            Assert.False(view.IsImportantDifference(true, true, false));

            clsStoredProcedure procedure = new clsStoredProcedure("dbo.p", 3);
            procedure.Text[0] = "select a from t";
            procedure.Text[2] = "SELECT A FROM T";
            // A case-only difference gives 'c', read here as a property, and the second flag does
            // not make it important.
            Assert.Equal("c", procedure.AnyMismatchText);
            Assert.False(procedure.IsImportantDifference(false, true, false));
        }
    }
}
