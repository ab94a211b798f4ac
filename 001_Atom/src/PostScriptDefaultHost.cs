/*
 * Carries out single PostScript-style operators on a PostScriptStack, using a name dictionary that
 * the caller supplies. Execute reports whether it recognized the command. A known name changes the
 * stack and returns true. Anything else returns false so the caller can handle it.
 * InitializeDictionary has to run before get or def, because both use the stored dictionary
 * reference.
 */
using System;
using System.Collections.Generic;

namespace Atom
{
    sealed class PostScriptDefaultHost : IPostScriptHost
    {
        /// <summary>
        /// Holds the caller's dictionary by reference, so entries written by def are visible to
        /// whoever supplied it.
        /// </summary>
        IDictionary<string, object> Dict;

        public bool Execute(string cmd, PostScriptStack stack)
        {
            switch (cmd)
            {
                //
                // Arithmetic
                //

                case "add":
                    stack.Push((double)stack.Pop() + (double)stack.Pop());
                    break;

                case "sub":
                    // Operand order matters: the result is second-from-top minus top, so with 5
                    // and then 3 pushed, both are replaced by 2.
                    stack.TrimPush(stack.PeekD(1) - stack.PeekD(0), 2);
                    break;

                case "mul":
                    stack.Push((double)stack.Pop() * (double)stack.Pop());
                    break;

                case "div":
                    // As with sub, the value below the top is the dividend: with 6 and then 3
                    // pushed, both are replaced by 2.
                    stack.TrimPush(stack.PeekD(1) / stack.PeekD(0), 2);
                    break;

                case "neg":
                    var val = stack.Pop();
                    // The operand keeps its numeric type, so an int stays an int after negation.
                    if (val is int)
                        stack.Push(-((int)val));
                    else if (val is double)
                        stack.Push(-((double)val));
                    else
                        throw new Exception("Improper use of operator neg");
                    break;
                //
                // Dictionary Operators
                //

                case "get":
                    var name = stack.Pop().ToString();
                    // If the name is not found, the lookup retries without its first character, so
                    // a name such as /x finds an entry stored under x.
                    stack.Push(Dict.ContainsKey(name) ? Dict[name] : Dict[name.Substring(1)]);
                    break;

                case "def":
                    // The key sits below the value: with "x" and then 7 pushed, x maps to 7 and
                    // both are removed.
                    Dict[(string)stack.Peek(1)] = stack.Peek(0);
                    stack.Trim(2);
                    break;
                
                //
                // Relational, Boolean, Bitwise
                //

                case "gt":

                case "ge":

                case "eq":

                case "ne":

                case "lt":

                case "le":

                case "and":

                case "not":

                case "or":
                    break;
                    
                //
                // Stack

                case "clear":
                    stack.Trim(stack.Depth);
                    break;

                case "dup":
                    stack.Push(stack.Peek(0));
                    break;

                default:
                    return false;
            }

            return true;
        }

        public void InitializeDictionary(IDictionary<string, object> dict)
        {
            Dict = dict;
        }
    }
}
