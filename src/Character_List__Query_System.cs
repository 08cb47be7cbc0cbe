/*
 * Turns a typed search string into a tree of operator objects and tests list rows against it.
 * Tokenise splits the text into words, parentheses and property:(...) groups. The Parse methods
 * then walk those tokens through one shared position cursor, building NOT nodes first, then AND,
 * then OR. OptimiseFor must run before Matches: the property list starts empty, so until then a
 * term without a property matches no row.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TokenList = System.Collections.Generic.List<char[]>;

namespace Characters {
    /// <summary>
    /// Tokenise uses searching for the gap between tokens, filtering while inside a word, and
    /// parsing while inside the parentheses of property:( ... ).
    /// </summary>
    enum ParserState {
        searching,
        filtering,
        parsing,
        building
    }
    /// <summary>
    /// Optimise and Evaluate switch on this tag and cast the node to the matching class, so each
    /// subclass must pass the tag that fits its own type.
    /// </summary>
    enum OperatorType {
        Substring,
        UnaryNot,
        BinaryAnd,
        BinaryOr
    }
    /// <summary>
    /// Peek's classification of a token. Only the exact uppercase words AND, OR and NOT count as
    /// keywords, so "and" is searched as a literal.
    /// </summary>
    enum FilterType {
        Literal,
        LogicalAnd,
        LogicalOr,
        LogicalNot,
        ParensOpen,
        ParensClose
    }

    class Operator {
        public readonly OperatorType Op;

        protected Operator(OperatorType op) {
            this.Op = op;
        }
    }

    /// <summary>
    /// The setters are internal so Optimise can rewrite Property in place after parsing.
    /// </summary>
    class QueryOperator : Operator {
        private string property, value;

        protected QueryOperator(OperatorType op, string property, string value)
            : base(op)
        {
            this.Property = property;
            this.Value = value;
        }

        public string Property {
            get { return this.property; }
            internal set { this.property = value; }
        }
        public string Value {
            get { return this.value; }
            internal set { this.value = value; }
        }
    }
    class SubstringOperator : QueryOperator {
        public SubstringOperator(string property, string value)
            : base(OperatorType.Substring, property, value)
        {
        }

        public override string ToString() {
            // For example, a term with property category and value Lu renders as category:(Lu). A
            // term with no property renders with an empty name.
            return this.Property + ":(" + this.Value + ")";
        }
    }

    class UnaryOperator : Operator {
        public readonly Operator Right;

        protected UnaryOperator(OperatorType op, Operator right)
            : base(op)
        {
            this.Right = right;
        }
    }
    class UnaryNotOperator : UnaryOperator {
        public UnaryNotOperator(Operator right)
            : base(OperatorType.UnaryNot, right)
        {
        }

        public override string ToString() {
            return "NOT (" + this.Right + ")";
        }
    }

    class BinaryOperator : Operator {
        public readonly Operator Left, Right;

        protected BinaryOperator(OperatorType op, Operator left, Operator right)
            : base(op)
        {
            this.Left = left;
            this.Right = right;
        }
    }
    class BinaryAndOperator : BinaryOperator {
        public BinaryAndOperator(Operator left, Operator right)
            : base(OperatorType.BinaryAnd, left, right)
        {
        }

        public override string ToString() {
            return "(" + this.Left + ") AND (" + this.Right + ")";
        }
    }
    class BinaryOrOperator : BinaryOperator {
        public BinaryOrOperator(Operator left, Operator right)
            : base(OperatorType.BinaryOr, left, right)
        {
        }

        public override string ToString() {
            return "(" + this.Left + ") OR (" + this.Right + ")";
        }
    }

    /// <summary>
    /// A search typed into the form: terms such as latin or category:Lu, property:(several words),
    /// AND, OR, NOT and parentheses. Terms with no operator between them are joined by AND; NOT
    /// binds tightest, then AND, then OR. A half-typed query is parsed as far as it goes.
    /// </summary>
    class GenericQuery {
        /// <summary>
        /// Each token is a char array, read back as a string by Peek and ParseTerm.
        /// </summary>
        private readonly TokenList tokens;
        /// <summary>
        /// Index of the next unread token, advanced by every Parse method as it consumes tokens.
        /// </summary>
        private int position;
        /// <summary>
        /// Null when the query holds no usable term, for example an empty string or a lone NOT.
        /// </summary>
        private readonly Operator root;
        /// <summary>
        /// Stays empty until OptimiseFor replaces it.
        /// </summary>
        private List<String> properties = new List<String>();

        public GenericQuery(string query) {
            this.tokens = Tokenise(query);
            // Whatever the parse stops at, such as a stray ")", is left out.
            this.root = ParseOr();
        }

        // Fit the tree to the row's property names: "Category" becomes "category", and terms
        // without a property are searched in every listed one.
        public void OptimiseFor(List<String> properties) {
            this.properties = properties;
            Optimise(this.root);
        }

        public bool Matches(Dictionary<String, String> data) {
            // A query with no term matches every row.
            return this.root == null || Evaluate(this.root, data);
        }

        /// <summary>
        /// Trace: "category:(Lu Ll) NOT x" yields the tokens "category:(Lu Ll)", "NOT" and "x". For
        /// "(a)", the parentheses become tokens of their own, giving "(", "a" and ")".
        /// </summary>
        private static TokenList Tokenise(string query) {
            TokenList tokens = new TokenList();
            StringBuilder token = new StringBuilder();
            ParserState state = ParserState.searching;

            foreach(char c in query) {
                if(state == ParserState.parsing) {
                    // Inside property:( ... ) everything up to the closing parenthesis is the value.
                    token.Append(c);
                    if(c == ')') {
                        state = ParserState.filtering;
                    }
                } else if(c == '(' && state == ParserState.filtering && token[token.Length - 1] == ':') {
                    token.Append(c);
                    state = ParserState.parsing;
                } else if(Char.IsWhiteSpace(c) || c == '(' || c == ')') {
                    // A word in progress is flushed only in the filtering state. Runs of spaces
                    // therefore add no empty tokens.
                    if(state == ParserState.filtering) {
                        tokens.Add(token.ToString().ToCharArray());
                        token.Length = 0;
                    }
                    if(c == '(' || c == ')') {
                        tokens.Add(new char[] { c });
                    }
                    state = ParserState.searching;
                } else {
                    token.Append(c);
                    state = ParserState.filtering;
                }
            }
            // An unclosed property:( group is still flushed here, so a half-typed value is still
            // searched.
            if(token.Length > 0) {
                tokens.Add(token.ToString().ToCharArray());
            }
            return tokens;
        }

        // The kind of the next token; null at the end of the query.
        private FilterType? Peek() {
            if(this.position >= this.tokens.Count) {
                return null;
            }
            switch(new string(this.tokens[this.position])) {
                case "AND": return FilterType.LogicalAnd;
                case "OR": return FilterType.LogicalOr;
                case "NOT": return FilterType.LogicalNot;
                case "(": return FilterType.ParensOpen;
                case ")": return FilterType.ParensClose;
                default: return FilterType.Literal;
            }
        }

        // Each parse step returns null where nothing was typed yet, and joining a null leaves the
        // other side alone.
        private Operator ParseOr() {
            Operator left = ParseAnd();
            while(Peek() == FilterType.LogicalOr) {
                this.position++;
                Operator right = ParseAnd();
                // With "OR b", left is null and right is b, so the result is just b and no OR node
                // is built.
                left = left == null ? right : right == null ? left : new BinaryOrOperator(left, right);
            }
            return left;
        }

        private Operator ParseAnd() {
            Operator left = ParseNot();
            // The loop stops at OR, at ")" and at the end. A literal, NOT or "(" with nothing
            // before it joins the tree by an implicit AND. Every branch advances position, so the
            // loop cannot spin.
            for(FilterType? next = Peek(); next != null && next != FilterType.LogicalOr && next != FilterType.ParensClose; next = Peek()) {
                if(next == FilterType.LogicalAnd) {
                    this.position++;
                }
                Operator right = ParseNot();
                left = left == null ? right : right == null ? left : new BinaryAndOperator(left, right);
            }
            return left;
        }

        private Operator ParseNot() {
            if(Peek() == FilterType.LogicalNot) {
                this.position++;
                Operator right = ParseNot();
                // A NOT with nothing after it is dropped, not kept with an empty child.
                return right == null ? null : new UnaryNotOperator(right);
            }
            return ParseTerm();
        }

        private Operator ParseTerm() {
            FilterType? next = Peek();
            if(next == FilterType.ParensOpen) {
                this.position++;
                Operator group = ParseOr();
                // A missing closing parenthesis is tolerated, so "(a OR b" parses as a OR b.
                if(Peek() == FilterType.ParensClose) {
                    this.position++;
                }
                return group;
            }
            if(next != FilterType.Literal) {
                return null;
            }

            string term = new string(this.tokens[this.position++]);
            // For "category:Lu" this gives property "category" and value "Lu". For "latin", colon
            // is -1, property is null, and Substring(0) keeps the whole word.
            int colon = term.IndexOf(':');
            string property = colon < 0 ? null : term.Substring(0, colon);
            string value = term.Substring(colon + 1);
            // For "description:(latin small)" the value becomes "latin small". An unclosed
            // "(latin" becomes "latin".
            if(value.StartsWith("(")) {
                value = value.Substring(1);
                if(value.EndsWith(")")) {
                    value = value.Substring(0, value.Length - 1);
                }
            }
            // "category:" or "category:()" leaves an empty value, which is dropped as a null term.
            return value.Length == 0 ? null : new SubstringOperator(property, value);
        }

        private void Optimise(Operator node) {
            if(node == null) {
                return;
            }
            switch(node.Op) {
                case OperatorType.Substring:
                    SubstringOperator term = (SubstringOperator)node;
                    foreach(string property in this.properties) {
                        // Only the letter case is changed. A property absent from the list is left
                        // as typed, so Contains later finds it in no row.
                        if(String.Equals(term.Property, property, StringComparison.OrdinalIgnoreCase)) {
                            term.Property = property;
                        }
                    }
                    break;
                case OperatorType.UnaryNot:
                    Optimise(((UnaryOperator)node).Right);
                    break;
                default:
                    Optimise(((BinaryOperator)node).Left);
                    Optimise(((BinaryOperator)node).Right);
                    break;
            }
        }

        /// <summary>
        /// No node here is null: the parser builds NOT, AND and OR nodes only over non-null
        /// children, and Matches checks root itself.
        /// </summary>
        private bool Evaluate(Operator node, Dictionary<String, String> data) {
            switch(node.Op) {
                case OperatorType.UnaryNot:
                    return !Evaluate(((UnaryOperator)node).Right, data);
                case OperatorType.BinaryAnd:
                    return Evaluate(((BinaryOperator)node).Left, data) && Evaluate(((BinaryOperator)node).Right, data);
                case OperatorType.BinaryOr:
                    return Evaluate(((BinaryOperator)node).Left, data) || Evaluate(((BinaryOperator)node).Right, data);
            }

            // Every other tag is Substring, the only leaf kind the parser builds.
            SubstringOperator term = (SubstringOperator)node;
            if(term.Property != null) {
                return Contains(data, term.Property, term.Value);
            }
            // An unqualified term matches when any listed property contains it. For example, "at"
            // matches a description of "LATIN".
            foreach(string property in this.properties) {
                if(Contains(data, property, term.Value)) {
                    return true;
                }
            }
            return false;
        }

        // A property that the row lacks matches nothing.
        private static bool Contains(Dictionary<String, String> data, string property, string value) {
            string text;
            // The comparison is an ordinal, case-insensitive substring test, so "lu" finds "Lu".
            return data.TryGetValue(property, out text) && text.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
