using System;
using System.Collections.Generic;
using System.IO;

namespace Atom
{
    /// <summary>
    /// This class is a drop in with no dependencies. It will tokenize PostScript into the 
    /// collection simulating an execution stack, and two dictionaries, one to deal with 
    /// user defined static symbols set by def, and one to maintain the current context
    /// of the VM (the portion of the dictionary tree the current procedure has access to).
    /// </summary>
    public sealed class PostScriptProcessor
    {
        private IPostScriptHost Host;
        private IPostScriptHost DefaultHost;

        public PostScriptStack Stack = new PostScriptStack();
        private Dictionary<string, object> Dict = new Dictionary<string, object>();

        /// <summary>
        /// Create a PostScriptProcessor with a custom host. 
        /// </summary>
        /// <param name="host">Custom host {IPostScriptHost} interface providing custom functions.</param>
        public PostScriptProcessor(IPostScriptHost host)
        {
            this.Host = host;
            this.DefaultHost = new PostScriptDefaultHost();

            this.Host.InitializeDictionary(this.Dict);
            this.DefaultHost.InitializeDictionary(this.Dict);
        }

        /// <summary>
        /// Splits the line on spaces into atoms.
        /// 
        /// (A string witha b c) break into 
        /// "(A", "string", "with", "a", "b" ," c)".
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        private IEnumerable<string> GetNextToken(string line)
        {
            foreach (var atom in line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                yield return atom;
        }

        /// <summary>
        /// Parse the script into the PostScriptStack providing hosting for the 
        /// standard PostScript dictionary and the user defined dictionary provided as an argument.
        /// 
        /// The default host handles an operator first; the custom host gets the operators
        /// the default host does not handle.
        /// </summary>
        /// <param name="script">The script fill</param>
        /// <param name="useDict">User dictionary holding static values like coefs.</param>
        /// <exception cref="Exception"></exception>
        public void Parse(string script, Dictionary<string, object> useDict)
        {
            if (useDict != null)
                MergeDictionary(useDict);

            using (var sr = new StringReader(script))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // (not right) Lines may contain one or more implict whitespace separated statements:
                    // 3 4 add print 2 sum print.

                    if (line.StartsWith("%"))
                        continue; // line is a comment

                    var enu = GetNextToken(line).GetEnumerator();
                    while (enu.MoveNext())
                    {
                        var atom = enu.Current;
                        if (atom.Length == 0)
                            continue;

                        double dbl = 0.0;

                        // if the atom is a number, straight to stack.
                        if (Double.TryParse(atom, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dbl))
                            Stack.Push(dbl);
                        else
                        // append the atom to the stack if it is a / macro or string ( ... )
                        // Strings - Postscript Strings can contain implicit spaces. This operation differs buggily compared
                        // to the actual behavior (tokens are substring'd in the implementation).
                        if ((atom.StartsWith("/") || (atom.StartsWith("(") && atom.EndsWith(")"))))
                            Stack.Push(atom);
                        else if (atom == "{")
                        {
                            var list = new List<string>();

                            while (true)
                            {
                                if (!enu.MoveNext())
                                {
                                    // procedure body continues on the next line
                                    if ((line = sr.ReadLine()) == null)
                                        break;
                                    if (!line.StartsWith("%"))
                                        enu = GetNextToken(line).GetEnumerator();
                                    continue;
                                }
                                atom = enu.Current;
                                if (atom == "}")
                                {
                                    Stack.Push(String.Join(" ", list.ToArray()));
                                    break;
                                }
                                list.Add(atom);
                            }
                            
                        }
                        else
                        {
                            if (!DefaultHost.Execute(atom, Stack))
                            {
                                if (!Host.Execute(atom, Stack))
                                {
                                    // User defined macro?
                                    String script_macro;
                                    try
                                    {
                                        script_macro = (String)this.Dict[String.Format("/{0}", atom)];
                                    }
                                    catch
                                    {
                                        throw new Exception("Unknown operator");
                                    }
                                    Parse(script_macro, null);
                                }
                            }
                            
                        }
                    }
                }
            }
        }

        private void MergeDictionary(Dictionary<string, object> useDict)
        {
            foreach (var kvp in useDict)
                if (Dict.ContainsKey(kvp.Key))
                    Dict[kvp.Key] = kvp.Value;
                else
                    Dict.Add(kvp.Key, kvp.Value);
        }
    }
}
