using System.Collections.Generic;

using TokenList = System.Collections.Generic.List<char[]>;

namespace Characters {
    /// <summary>
    /// Form's KeyPreview is on, so this handler sees keys before the focused control does.
    /// </summary>
    enum ParserState {
        searching,
        filtering,
        parsing,
        building
    }
    enum OperatorType {
        Substring,
        UnaryNot,
        BinaryAnd,
        BinaryOr
    }
    enum FilterType {
        Literal,
        LogicalAnd,
        LogicalOr,
        LogicalNot,
        ParensOpen,
        ParensClose
    }

    /// <summary>
    /// Base node of the query expression tree. Op tells which concrete subclass a node is, so no
    /// type tests are needed.
    /// </summary>
    class Operator {
        public readonly OperatorType Op;

        protected Operator(OperatorType op) {
            this.Op = op;
        }
    }

    class QueryOperator : Operator {
        private string property, value;

        /// <summary>
        /// Property and Value stay settable within the assembly, so the node can be adjusted after
        /// it is built.
        /// </summary>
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
            // Renders as property:(value), for example "category:(Lu)".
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
            // Wraps the operand in parentheses, so nested nodes print with their grouping intact.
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
            // Both sides are parenthesised, so the printed form keeps the tree's grouping without
            // relying on precedence.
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
}
