namespace Atom
{
    using System;
    using System.Text;
    using System.Linq;
    using System.Globalization;
	
	internal class Token
	{
		public TKind Kind;
		private object mValue;
		private byte mPrecedence;
		private Rivet mRivet;
		private static Token mPushedBack;
		
        private static string[] sKeywords = new string[] {
            "using", 
            "new",
            "this"
        };

        /// <summary>
        /// Create a Token with kind and value (and set the rivet).
        /// </summary>
        /// <param name="kind">Token category such as Identifier.</param>
        /// <param name="value">Token value whether that is a Primitive or not.</param>
        /// <param name="rivet">Which rivetized object is this token associated with?</param>
		public Token(TKind kind, object value, Rivet rivet)
		{
			this.Kind = kind;
			this.mValue = value;
			this.mRivet = rivet;
			// Adjust operator precedence here.
			if (kind == TKind.Operator)
			{
				switch (this.Char)
				{
					case '+':
        			case '-':
						this.mPrecedence = 10;
						break;
        			case '*':
        			case '/':
						this.mPrecedence = 20;
						break;
        			case '<':
        			case '>':
						this.mPrecedence = 5;
        				break;
					case '^': 
						this.mPrecedence = 30;
						break;
					case '.':
						this.mPrecedence = 70;
						break;
					case ',':
					case '=':
						break;
				}
			}
			
			if (kind == TKind.Raw && value != null)
			{
                var type = value.GetType();
                double v;
				// If we got a Raw token that maps to a primitive, make it a number rather than a raw value.
				if (type.IsPrimitive && double.TryParse(value.ToString(), out v))
				{
					this.Kind = TKind.Number;
                    this.mValue = v;
				}
				else if (type == typeof(string))
					this.Kind = TKind.String;
			}
		}

        public bool IsOperator(char ch)
        {
            return (this.Kind == TKind.Operator && this.Char == ch);
        }

        public bool IsPunctuation(char ch)
        {
            return (this.Kind == TKind.Punctuation && this.Char == ch);
        }

        public bool IsPunctuation(string puncts)
        {
            return (this.Kind == TKind.Punctuation && puncts.Contains(this.Char));
        }

        public bool IsString
        {
            get
            {
                var value = this;
                if (value.Kind == TKind.Identifier)
                    this.mRivet.Lookup.TryGetValue(this.Identifier, out value);
                return (value != null && value.Kind == TKind.String);
            }
        }



		public int Precedence
		{
			get { return this.mPrecedence; }
			set { this.mPrecedence = (byte) value; }
		}

		/// <summary>
		/// Construct a number token.
		/// </summary>
		/// <param name="value">Number</param>
		public Token(double value)
		{
			this.Kind = TKind.Number;
			this.mValue = value;
		}

		/// <summary>
		/// Construct a string token.
		/// </summary>
		/// <param name="s">String</param>
		public Token(string s)
		{
			this.Kind = TKind.String;
			this.mValue = s;
		}

        /// <summary>
        /// Identifiers variables map to their values (Tokens) in Lookup (which is the Tokens 
        /// mapping containing the currently assigned value (Token)) ... if the Identifier 
        /// is not a member of the Lookup table, then the identifier represent itself as its value. 
        /// </summary>
        public object Value
        {
            get
            {
                if (this.Kind == TKind.Identifier && this.mRivet.Lookup.ContainsKey((string)this.mValue))
                    return this.mRivet.Lookup[(string)this.mValue].Value;
                else
                    return this.mValue;
            }
        }

		public double Number
		{
            get
            {
                if (Kind == TKind.Identifier)
                {
                    Token value;
                    if (this.mRivet.Lookup.TryGetValue(this.Identifier, out value))
                        return value.Number;
                    throw new Exception(String.Format("Unknown variable {0}",this.Identifier));
                }
                    
                return (double) this.mValue;
            }
		}
		
		public char Char
		{
			get { return (Char) this.mValue; }
		}
		
		public string String
		{
			get 
			{
				if (Kind == TKind.Identifier)
					return this.mRivet.Lookup[this.Identifier].String;
				else
					return (string) this.mValue;
			}
		}
		
		public string Identifier
		{
			get { return (string) this.mValue; }
		}
		
		public override string ToString()
		{
			switch (Kind)
			{
				case TKind.Number:
					return Number.ToString();
				case TKind.String:
					return '"' + String + '"';
				case TKind.Identifier:
					return Convert.ToString(Value);
				case TKind.Operator:	
					return Char.ToString();
				default:
					throw new NotImplementedException(String.Format("Token.ToString() not implemented for {0}", Kind));
			}
		}

        /// <summary>
        /// Build a collection of characters applying pred 
        /// to each character, until an EOF or Predicate fails.
        /// </summary>
        /// <param name="stm">PStream to pull characters from</param>
        /// <param name="pred">Predicate to apply to each character pulled from the pstream</param>
        /// <returns></returns>
		private static StringBuilder GatherChars(PStream stm, Predicate<char> pred)
		{
			var sb = new StringBuilder();
            while (true)
            {
                var ch = stm.Next();
                if (ch == '\0')
                    break;
                
                if (pred(ch))
                    sb.Append(ch);
                else
                {
                    stm.Pushback(ch);
                    break;
                }
            }
			return sb;
		}

        /// <summary>
        /// This is a hairball, useful for approximating how close we came. It sort of works.
        /// </summary>
        /// <param name="stm">Execution stream to read from</param>
        /// <param name="rivet">Rivet this token will be associated with</param>
        /// <returns></returns>
		public static Token Next(PStream stm, Rivet rivet)
		{
			// If we had Pushed back the last token we read, return it.
			if (mPushedBack != null)
			{
				var res = mPushedBack;
				mPushedBack = null;
				return res;
			}
			
			while (true)
			{
				var ch = stm.Next();
				if (ch == '\0')
					return new Token(TKind.EOF, null, rivet);

				// Strip spaces.
				if (Char.IsWhiteSpace(ch))
					continue;

				if (Char.IsDigit(ch))
				{
					// This might be a floating point number.
					// There is no "degenerate condition", like ..3 or 10.... - the following 
					// code will accept such input.
					stm.Pushback(ch);
					var sb = GatherChars(stm, (a) => Char.IsDigit(a) || a == '.');

					return new Token(Double.Parse(sb.ToString(), CultureInfo.InvariantCulture));
				}
				
				// Long strings for script "this is a long string"
				if (ch == '"')
				{
					var sb = GatherChars(stm, (a) => a != '"');
					// Swallow the double-quote
					stm.Next();
					return new Token(sb.ToString());
				}
				
				// Symbols, identifiers or keywords.
				if (Char.IsLetter(ch))
				{
					// A string of symbol characters.
					stm.Pushback(ch);
					var id = GatherChars(stm, (a) => Char.IsLetterOrDigit(a) || a == '_').ToString();

					// The symbol may be a keyword: using, new, this.
					TKind k = sKeywords.Contains(id) ? TKind.Keyword : TKind.Identifier;
					return new Token(k, id, rivet);	
				}

                // One of the primitive operators of the language.
				if ("+-*/=.<>^~".Contains(ch))
                {
					// Test:
					//   4-3	// must be ops
					//   4 `3   // end recurse    ` (changed unary ops as `)
                    //   4 - 3  // ibid
					//   -6 - 7 // recurse with - unary

                    if (ch == '-')
                    {
                        var tok = rivet.PeekStack();
                        if (tok == null || tok.Kind != TKind.Identifier && tok.Kind != TKind.Number && tok.Kind != TKind.String)
                        {
                            ch = '`';
                        }
                    }

					return new Token(TKind.Operator, ch, rivet);
                }

				// Punctuation characters (),[]
				if ("(),[]".Contains(ch))
					return new Token(TKind.Punctuation, ch, rivet);

				throw new NotSupportedException("Syntax error");
			}
		}
		
		// Notice the push back is only single depth.
		public static void Pushback(Token tok)
		{
			mPushedBack = tok;
		}		
	}
}
