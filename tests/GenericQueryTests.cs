/*
 * Checks how GenericQuery parses operator precedence, property terms, parenthesised values and
 * half-typed input. Each case builds, optimises and matches a query against one made-up row. Only
 * category and description change between cases; codepoint and character stay fixed.
 */
using System.Collections.Generic;
using Characters;
using Xunit;

public class GenericQueryTests {
    /// <summary>
    /// Queries must resolve property names such as "Category:" to these lowercase keys.
    /// </summary>
    static readonly List<string> Properties = new List<string> { "codepoint", "character", "category", "description" };

    // Runs the query on one row the way the form does.
    static bool Matches(string query, string category, string description) {
        GenericQuery parsed = new GenericQuery(query);
        parsed.OptimiseFor(Properties);
        return parsed.Matches(new Dictionary<string, string> {
            { "codepoint", "U+0000" }, { "character", "" }, { "category", category }, { "description", description }
        });
    }

    [Fact]
    public void AndBindsTighterThanOrAndParenthesesGroup() {
        // "alpha OR beta gamma" is read as alpha OR (beta AND gamma), so ALPHA alone matches, but
        // once parenthesised, gamma is required.
        Assert.True(Matches("alpha OR beta gamma", "Ll", "ALPHA"));
        Assert.False(Matches("(alpha OR beta) gamma", "Ll", "ALPHA"));
        Assert.True(Matches("(alpha OR beta) AND gamma", "Ll", "BETA GAMMA"));
        Assert.False(Matches("alpha AND beta", "Ll", "ALPHA"));
    }

    [Fact]
    public void NotBindsTightest() {
        // NOT covers only the next term: "NOT alpha OR beta" is (NOT alpha) OR beta, which is true
        // through BETA.
        Assert.True(Matches("latin NOT category:Lu", "Ll", "LATIN SMALL LETTER A"));
        Assert.False(Matches("latin NOT category:Lu", "Lu", "LATIN CAPITAL LETTER A"));
        Assert.True(Matches("NOT alpha OR beta", "Ll", "ALPHA BETA"));
        Assert.False(Matches("NOT (alpha OR beta)", "Ll", "BETA"));
    }

    [Fact]
    public void PropertiesIgnoreCaseAndBareTermsSearchEveryProperty() {
        Assert.True(Matches("Category:lu", "Lu", "LATIN CAPITAL LETTER A"));
        // A property term searches only that property, and "Lu" does not contain "latin".
        Assert.False(Matches("category:latin", "Lu", "LATIN CAPITAL LETTER A"));
        // A bare "lu" matches the category Lu even though the description has no "lu".
        Assert.True(Matches("lu", "Lu", "DIGIT ONE"));
        // An unknown property matches nothing, even though LATIN appears in the description.
        Assert.False(Matches("script:latin", "Lu", "LATIN CAPITAL LETTER A"));
    }

    [Fact]
    public void ParenthesisedValueKeepsItsSpaces() {
        // Parentheses after the colon make one value that includes its space.
        Assert.True(Matches("description:(greek small) OR description:(cyrillic small)", "Ll", "CYRILLIC SMALL LETTER A"));
        // The value must appear as one phrase: GREEK and SMALL far apart do not match.
        Assert.False(Matches("description:(greek small)", "Ll", "GREEK CAPITAL LETTER SMALL"));
        // An unclosed parenthesis takes the rest of the query as the value.
        Assert.True(Matches("description:(greek sm", "Ll", "GREEK SMALL LETTER ALPHA"));
    }

    [Fact]
    public void HalfTypedQueriesIgnoreTheDanglingPart() {
        // The dangling AND is dropped, leaving just "latin", which the GREEK row fails.
        Assert.False(Matches("latin AND", "Ll", "GREEK SMALL LETTER ALPHA"));
        Assert.True(Matches("latin AND (", "Ll", "LATIN SMALL LETTER A"));
        // The stray closing parenthesis does not drop the need for latin.
        Assert.False(Matches("latin ) greek", "Ll", "GREEK SMALL LETTER ALPHA"));
        // Queries with no complete term left match every row.
        Assert.True(Matches("NOT", "Ll", "GREEK SMALL LETTER ALPHA"));
        Assert.True(Matches("category:", "Ll", "GREEK SMALL LETTER ALPHA"));
        Assert.True(Matches("OR (", "Ll", "GREEK SMALL LETTER ALPHA"));
    }
}
