namespace Atom
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Linq;
    using System.IO;
    using System.Data;
	
    public class Rivet
    {
        private static Binder mBinder = new RivetBinder();

        public int Version = 5;

        /// <summary>
        /// This property is set for the duration of this.Eval. 
        /// 
        /// This field is useful when processing script inside methods of an object.
        /// 
        /// As an example, when "this" is specified as an identifier this.This will be the value of 
        /// "this".
        /// </summary>
        public object This;
        /// <summary>
        /// This.Assemblies is used throughout to search for types when evaluating expressions.
        /// </summary>
        private HashSet<Assembly> Assemblies = new HashSet<Assembly>();


        /// <summary>
        /// This stack is used to maintain state as operators, punctuation,
        /// and keywords are interpeted. 
        /// </summary>
        private Stack<Token> mOperatorStack = new Stack<Token>();
        /// <summary>
        /// The Lookup dictionary holds state for variables assigned in the Script textbox.
        /// 
        /// This dictionary is cleared when you ResetVars().
        /// </summary>
        private Dictionary<string, Token> mLookup = new Dictionary<string, Token>();
        /// <summary>
        /// This stack is used to hold the operands (tokens) that will be operated on by operators.
        /// </summary>
        private Stack<Token> mStack = new Stack<Token>();
        /// <summary>
        /// This collection holds the expansion of "using" keywords.
        /// </summary>
        private HashSet<string> mUsings = new HashSet<string>();
        /// <summary>
        /// Staging set of assemblies for scripting; not currently used.
        /// </summary>
        private HashSet<Assembly> mAssemblies = new HashSet<Assembly>();

        /// <summary>
        /// Eats the entire this.mLookup, flushing mappings of name to value.
        /// </summary>
        public void ResetVars()
        {
            this.mLookup.Clear();
        }

        /// <summary>
        /// When the script calls load-assembly, the assembly assyname is merged into this.Assemblies
        /// </summary>
        /// <param name="assyname">An assemblies file path</param>
        /// <returns></returns>
        public string LoadAssembly(string assyname)
        {
            Assembly assy = Assembly.LoadFile(assyname);
            Assemblies.Add(assy);
            return assy.FullName;
        }

        /// <summary>
        /// Add name (and not the underlying token) to this.mLookup, and set its value to obj
        /// </summary>
        /// <param name="name"></param>
        /// <param name="obj"></param>
        public void SetVar(string name, object obj)
        {
            this.mLookup[name] = new Token(TKind.Raw, obj, this);
        }

        public void AddUsing(string use)
        {
            this.mUsings.Add(use.Trim());
        }

        /// <summary>
        /// Scans the AppDomain for those assemblies that are already loaded
        /// and adds them to this.Assemblies.
        /// </summary>
        public Rivet()
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var a in assemblies)
                this.Assemblies.Add(a);
        }

        // Used during parsing to infer whether the - should be a negation token.
        internal Token PeekStack()
        {
            return (this.mStack.Count > 0) ? mStack.Peek() : null;
        }

        /// <summary>
        /// This is a hairball.
        /// 
        /// The Token that led to this method being called will have been a "." - prompted
        /// meaning the next thing must be an identifier (property, field or method).
        /// </summary>
        /// <param name="stm"></param>
        private void ApplyDot(PStream stm)
        {
            var IsType = false;
            // The operand - TOS (Top of Stack)
            // We distinguish between accessing member properties,fields and methods of an object 
            // in this.This, or a Type.
            object ob;
            var tok = TOS;
            if (tok.Kind == TKind.Identifier)
                ob = LookupName(tok.Identifier, out IsType);
            else
                ob = tok.Value;


            var was_type = IsType;

            var type = was_type ? (ob as Type) : ob.GetType();

            // ".". The next token must be a member access of ob.
            var next_tok = Token.Next(stm, this);
            if (next_tok.Kind != TKind.Identifier)
                throw new Exception("Expecting member name");

            var prop = type.GetProperty(next_tok.Identifier, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (prop != null)
            {
                // Is the next token '=' if so, then set, else get
                var op = Token.Next(stm, this);
                if (op.IsOperator('='))
                {
                    // set -- set the property with the next balance of the expression.
                    var n = Eval(stm);
                    // Set the property to ob, with the value of n. 
                    // The script might be x.Color = Red
                    prop.SetValue(was_type ? null : ob, n.Value, BindingFlags.SetProperty, mBinder, null, null);
                    // result is n - the value assigned to the property.
                    mStack.Push(n);
                }
                else
                {
                    // get - we arrived at a property - get it and save it back to the
                    // evaluation stack.
                    Token.Pushback(op);
                    this.mStack.Push(new Token(TKind.Raw, prop.GetValue(was_type ? null : ob, null), null));
                }
                return;
            }

            var field = type.GetField(next_tok.Identifier, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (field != null)
            {
                var op = Token.Next(stm, this);
                if (op.IsOperator('='))
                {
                    var n = Eval(stm);
                    field.SetValue(was_type ? null : ob, n.Value, BindingFlags.SetField, mBinder, null);
                    this.mStack.Push(n);
                }
                else
                {
                    Token.Pushback(op);
                    mStack.Push(new Token(TKind.Raw, field.GetValue(was_type ? null : ob), this));
                }
                return;
            }

            // Invoke the method
            var args = EvalArgs(stm);

            var result = type.InvokeMember(next_tok.Identifier, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy | BindingFlags.InvokeMethod, mBinder, was_type ? null : ob, args);

            this.mStack.Push(new Token(TKind.Raw, result, this));
        }

        /// <summary>
        /// From the stream, get a list of expressions to be evaluated.
        /// </summary>
        /// <param name="stm"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        private object[] EvalArgs(PStream stm)
        {
            var expr = new List<object>();
            var tok = Token.Next(stm, this);
            if (!tok.IsPunctuation("(["))
                throw new Exception("Expecting parameter list");

            var next_tok = Token.Next(stm, this);
            if (next_tok.IsPunctuation(")]"))
                return expr.ToArray();
            else
                Token.Pushback(next_tok);

            while (true)
            {
                var arg = Eval(stm);
                if (arg == null)
                    break;

                expr.Add(arg.Value);

                next_tok = Token.Next(stm, this);
                if (next_tok.IsPunctuation(")]"))
                    break;

                if (!next_tok.IsPunctuation(','))
                    throw new Exception("Expecting ,");
            }
            return expr.ToArray();
        }

        /// <summary>
        /// C# indexer support for [] invocations
        /// 
        /// This could have been merged with ApplyDot. I didn't see a point - except that 
        /// ApplyDot is probably named incorrectly outright.
        /// </summary>
        /// <param name="stm"></param>
        private void HandleIndexer(PStream stm)
        {
            var args = EvalArgs(stm);
            var op = Token.Next(stm, this);
            if (op.IsOperator('='))
            {
                var expr = Eval(stm);
                var obj = mStack.Pop().Value;

                var setArgs = args.Concat(new object[] { expr.Value }).ToArray();
                obj.GetType().InvokeMember("", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy | BindingFlags.SetProperty, mBinder, obj, setArgs);
                mStack.Push(expr);
            }
            else
            {
                Token.Pushback(op);
                // TOS because [ means we must be dealing with an expression that has already
                // fully evaluated: EG xs[p), if we got here p is guaranteed to have been evaluated.
                var obj = mStack.Pop().Value;
                var result = obj.GetType().InvokeMember("", BindingFlags.GetProperty, mBinder, obj, args);
                this.mStack.Push(new Token(TKind.Raw, result, this));
            }
        }

        /// <summary>
        /// OK - hairball Recursive descent.
        /// 
        /// Eval takes the result from the rest of the expression.
        /// </summary>
        /// <param name="stm"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        private Token Eval(PStream stm)
        {
            // Increments and decrements on ( and ) reflect change in paren state.
            // How deep are we parenthesized.
            var parens = 0;

            // Record where we started the eval so that operators below grab operands efficiently.
            var pos = this.mOperatorStack.Count;
            while (true)
            {
                var tok = Token.Next(stm, this);

                if (tok.Kind == TKind.EOF)
                    break;

                if (tok.IsPunctuation(','))
                {
                    Token.Pushback(tok);
                    break;
                }

                if (tok.IsPunctuation(')') && parens == 0)
                {
                    Token.Pushback(tok);
                    break;
                }

                if (tok.IsPunctuation(']'))
                {
                    Token.Pushback(tok);
                    break;
                }


                switch (tok.Kind)
                {
                    case TKind.Punctuation:
                        switch (tok.Char)
                        {
                            case '(':
                                parens += 100;
                                break;
                            case ')':
                                parens -= 100;
                                break;
                            case '[':
                                Token.Pushback(tok);
                                HandleIndexer(stm);
                                break;
                            default:
                                throw new Exception(String.Format("Unhandled punctuation {0}", tok.Char));
                        }
                        break;
                    case TKind.Operator:
                        tok.Precedence += parens; // Raise the precedence if within parentheses.
                        if (tok.Char == '.')
                            ApplyDot(stm);
                        else
                        {
                            while (this.mOperatorStack.Count > pos && this.mOperatorStack.Peek().Precedence >= tok.Precedence)
                                ApplyOperator(this.mOperatorStack.Pop());

                            this.mOperatorStack.Push(tok);
                        }
                        break;
                    case TKind.Keyword:
                        {
                            switch (tok.String)
                            {
                                case "using":
                                    var sb = new System.Text.StringBuilder();
                                    var n = stm.Next();
                                    while (n != '\0')
                                    {
                                        sb.Append(n);
                                        n = stm.Next();
                                    };

                                    this.mUsings.Add(sb.ToString().Trim());
                                    break;
                                case "new":
                                    {
                                        tok = Token.Next(stm, this);
                                        if (tok.Kind != TKind.Identifier)
                                            throw new Exception("Expecting class name after new");

                                        bool IsType;
                                        var type = LookupName(tok.Identifier, out IsType) as Type;

                                        if (type == null)
                                            throw new Exception(String.Format("Unknown type {0}", tok.Identifier));


                                        var args = EvalArgs(stm);

                                        var result = type.InvokeMember(String.Empty, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy | BindingFlags.CreateInstance, mBinder, null, args);


                                        // What if an error occured?
                                        if (result != null)
                                            this.mStack.Push(new Token(TKind.Raw, result, this));
                                    }
                                    break;
                                case "this":
                                    this.mStack.Push(new Token(TKind.Raw, this, this));
                                    break;
                                default:
                                    throw new Exception(String.Format("Unhandled keyword {0}", tok.String));
                            }
                        }

                        break;
                    case TKind.Identifier:
                        // This is an override - search and don't throw an exception if not found
                        // this allows an identifier to be found as this.This:
                        //
                        //		this.Action()
                        //		whatever()   -- whatever is whatever.This - sweet
                        //
                        if (this.This != null)
                        {
                            bool IsType;
                            var res = LookupName(tok.Identifier, out IsType, false);
                            if (res == null)
                            {
                                // Not a known name - treat it as a member of this.This.
                                // It means: ApplyDot(this, tok.Idenfitier);
                                Token.Pushback(tok);
                                this.mStack.Push(new Token(TKind.Raw, this.This, this));
                                ApplyDot(stm);
                                break;
                            }
                        }
                        // else fall through - no This, and not in this - stack the identifier.
                        this.mStack.Push(tok);
                        break;
                    default:
                        this.mStack.Push(tok);
                        break;
                }
            }

            if (parens != 0)
                throw new Exception("Unbalanced parentheses");

            while (this.mOperatorStack.Count > pos)
                ApplyOperator(this.mOperatorStack.Pop());

            return this.mStack.Count > 0 ? this.mStack.Pop() : null;
        }

        #region LookupName
        /// <summary>
        /// Lookup through rivet loaded assemblies for Type. 
        /// 
        /// Set iType if Type, clear if Token.
        /// 
        /// Throws if not found if iThrowException is true.
        /// </summary>
        /// <param name="s">Name of a Type or Token to lookup</param>
        /// <param name="iType">Was the lookup for a Type or a Token?</param>
        /// <param name="iThrowException">Throw if not found?</param>
        /// <returns></returns>
        private object LookupName(string s, out bool iType, bool iThrowException = true)
        {
            iType = false;
            Token value;
            if (this.mLookup.TryGetValue(s, out value))
                return value.Value;

            iType = true;

            foreach (var assy in Assemblies)
            {
                var type = assy.GetType(s);
                if (type != null)
                    return type;

                foreach (var use in this.mUsings)
                {
                    type = assy.GetType(use + "." + s);
                    if (type != null)
                        return type;
                }
            }
            if (iThrowException)
                throw new Exception(String.Format("Unknown type {0}", s));
            return null;
        }

        #endregion

        private string Exec(PStream stm)
        {
            // Set This to null - this is only used internally by Eval(string, object), and should
            // be null'ed here (because Exec is used by EvalText).
            this.This = null;
            try
            {
                this.mStack.Clear();
                this.mOperatorStack.Clear();
                var tok = this.Eval(stm);
                if (tok == null || tok.Kind == TKind.EOF)
                    return "";


                return Printable(tok);
            }
            catch (Exception ex)
            {
                return "-> " + ex.GetType().Name + ": " + ex.Message;
            }
        }

        /// <summary>
        /// Evaluate a string s. This is nearly useless, as the string will only be superficially evaluated 
        /// (and not having a this, no field, property or method may be evaluated).
        /// </summary>
        /// <param name="s"></param>
        /// <param name="thisValue"></param>
        /// <returns></returns>
        public object Eval(String s, object thisValue)
        {
            this.This = thisValue;

            this.mStack.Clear();
            this.mOperatorStack.Clear();

            using (var stm = new PStream(new StringReader(s)))
            {
                var tok = Eval(stm);
                return tok == null ? null : GetRaw(tok);
            }
        }

        public object Eval(String s)
        {
            return Eval(s, null);
        }

        /// <summary>
        /// Best entry point into Rivet.
        /// </summary>
        /// <param name="s">String to evaluate</param>
        /// <returns>Value (result of script)</returns>
        public string EvalText(String s)
        {
            using (var stm = new PStream(new StringReader(s)))
                return Exec(stm);
        }

        /// <summary>
        /// This property returns the Type mapping of identifiers to token value.
        /// </summary>
        internal Dictionary<string, Token> Lookup
        {
            get
            {
                return this.mLookup;
            }
        }

        /// <summary>
        /// Top of the stack.
        /// </summary>
        private Token TOS { get { return this.mStack.Pop(); } }

        /// <summary>
        /// Stack Peek operation.
        /// </summary>
        private Token Peek { get { return this.mStack.Peek(); } }

        /// <summary>
        /// Take a list of whatever, and concatenate them with , then return the 
        /// resulting string.
        /// </summary>
        /// <param name="enumerable"></param>
        /// <returns></returns>
        static private string GetCS(System.Collections.IEnumerable enumerable)
        {
            var sb = new System.Text.StringBuilder();
            foreach (var o in enumerable)
            {
                if (sb.Length > 0)
                    sb.Append(',');
                sb.Append(o.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Return a string depending on type: DataTable prints CSV, null is empty
        /// string, anything else maps to its string representation..
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private string PrintRaw(object obj)
        {
            var result = obj as DataTable;
            // Return csv style results :
            if (result != null)
            {
                var sb = new System.Text.StringBuilder();
                sb.Append(GetCS(result.Columns.OfType<DataColumn>().Select(a => a.ColumnName)));
                sb.Append('\n');
                var rows = result.Rows;
                foreach (DataRow row in rows)
                {
                    sb.Append(GetCS(row.ItemArray));
                    sb.Append('\n');
                }
                return sb.ToString();
            }
            return (obj == null) ? "" : obj.ToString();
        }

        /// <summary>
        /// Evaluate the token, resolving any identifier to its underlying object.
        /// </summary>
        /// <param name="tok"></param>
        /// <returns></returns>
        private object GetRaw(Token tok)
        {
            switch (tok.Kind)
            {
                case TKind.Number:
                    return tok.Number;
                case TKind.String:
                    return tok.String;
                case TKind.Raw:
                    return tok.Value;

                case TKind.Identifier:
                    return GetRaw(mLookup[tok.Identifier]);
                default:
                    break;

            }
            return null;
        }

        /// <summary>
        /// Get the printable form of tok, and look up the identifier if referencing a real object.
        /// </summary>
        /// <param name="tok"></param>
        /// <returns></returns>
        private string Printable(Token tok)
        {
            switch (tok.Kind)
            {
                case TKind.Number:
                    return tok.Number.ToString();
                case TKind.String:
                    return tok.String;
                case TKind.Raw:
                    return PrintRaw(tok.Value);

                case TKind.Identifier:
                    Token t;
                    // Deferences identifier in context of Lookup, and get token. Then produce possible user (rivet) class mapping.
                    if (mLookup.TryGetValue(tok.Identifier, out t))
                        return Printable(t);
                    else
                        throw new Exception(String.Format("Unknown identifier {0}", tok.Identifier));

                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Easy - a general purpose reverse Polish evaluator.
        /// </summary>
        /// <param name="tok"></param>
        private void ApplyOperator(Token tok)
        {
            Token a, b, l;
            var fBool = false;


            switch (tok.Char)
            {
                case '+':
                    if (Peek.IsString)
                    {
                        a = this.TOS;
                        this.mStack.Push(new Token(this.TOS.String + a.String));
                    }
                    else
                        this.mStack.Push(new Token(this.TOS.Number + this.TOS.Number));
                    break;
                case '-':
                    this.mStack.Push(new Token(-(this.TOS.Number - this.TOS.Number)));
                    break;
                case '`': // Unary minus-minus
                    this.mStack.Push(new Token(-this.TOS.Number));
                    break;
                case '*':
                    this.mStack.Push(new Token(this.TOS.Number * this.TOS.Number));
                    break;
                case '/':
                    this.mStack.Push(new Token(1 / (this.TOS.Number / this.TOS.Number)));
                    break;
                case '<':
                    this.mStack.Push(new Token((this.TOS.Number > this.TOS.Number) ? 1 : 0));
                    break;
                case '>':
                    this.mStack.Push(new Token((this.TOS.Number < this.TOS.Number) ? 1 : 0));
                    break;
                case '~':
                    fBool = false;
                    a = this.TOS;
                    if (a.IsString)
                        fBool = a.String == this.TOS.String;
                    else
                        fBool = Math.Abs(a.Number - this.TOS.Number) < 1e-6;

                    this.mStack.Push(new Token(fBool ? 1 : 0));
                    break;
                case '^': // pow x y pop y, x pow = x pow y
                    var y = this.TOS.Number;
                    this.mStack.Push(new Token(Math.Pow(this.TOS.Number, y)));
                    break;
                case '=':
                    b = this.TOS; // WATCH TOS OPERATION Grab TOS - which is numerical value
                    a = this.TOS; // WATCH TOS OPERATION - grab TOS - which is identifier 

                    // Woof. push back onto the mlookup the computed token.
                    if (a.Kind != TKind.Identifier)
                        throw new Exception("Expecting identifer before =");
                    else
                        this.mLookup[a.Identifier] = b; // NOTE Override is here. 

                    this.mStack.Push(b); // Push back the value of the = so it may be chained.
                    break;
                default:
                    throw new NotSupportedException("Unsupported operator");

            }
        }
    }
}
