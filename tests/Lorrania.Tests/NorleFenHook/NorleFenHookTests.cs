/*
 * Tests the internal request types of the hook assembly through small reflection helpers. T
 * resolves a type by name, New runs a non-public constructor, Get reads a field or else a
 * property, and Call invokes a method by name. MaterialRequest builds a request by hand: it resets
 * two static maps, registers a Material object with only the columns ID and Name, and pushes the
 * query element onto ElementStack, so GetQuery can run without a server. Each test then compares
 * the generated SQL, or the errors and warnings that ResponseXml reads back from the request's
 * Response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace Lorrania.Tests.NorleFenHook
{
    /// <summary>
    /// The request classes of NorleFen.Hook are internal and are reached by reflection, behind the
    /// licence check of Enterprise.GetResponse.
    /// </summary>
    public class NorleFenHookTests
    {
        /// <summary>
        /// Public and non-public, static and instance together, so a single lookup finds internal
        /// members of either kind.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        /// <summary>
        /// Anchored on a public type so that its internal siblings can be found by name in the same
        /// assembly.
        /// </summary>
        static readonly Assembly Hook = typeof(global::NorleFen.Hook.Enterprise).Assembly;

        /// <summary>
        /// Passing throwOnError true makes a misspelt type name fail here with a TypeLoadException,
        /// rather than as a null dereference later.
        /// </summary>
        static Type T(string name) { return Hook.GetType("NorleFen.Hook." + name, true); }
        /// <summary>
        /// The binding flags let Activator reach non-public constructors, and the argument types
        /// choose among the overloads.
        /// </summary>
        static object New(string type, params object[] args) { return Activator.CreateInstance(T(type), Any, null, args, null); }
        static object Get(object o, string member)
        {
            // Fields are tried first; when there is no field of that name the property is read,
            // and a name that is neither ends in a NullReferenceException from GetProperty's null.
            var f = o.GetType().GetField(member, Any);
            return f != null ? f.GetValue(o) : o.GetType().GetProperty(member, Any).GetValue(o, null);
        }
        static object Call(object o, string method, params object[] args) { return o.GetType().GetMethod(method, Any).Invoke(o, args); }

        static object Request(string xml) { return New("Request", XDocument.Parse(xml)); }
        /// <summary>
        /// Serialises the request's Response with ToXml and returns the root, under which tests
        /// look for the errors and warnings elements.
        /// </summary>
        static XElement ResponseXml(object req) { return ((XDocument)Call(Get(req, "Response"), "ToXml")).Root; }

        /// <summary>
        /// A request whose context knows "Material" as table Materials with columns ID and Name,
        /// as the profiles on the server would give it.
        /// </summary>
        static object MaterialRequest(string query)
        {
            var ids = T("MEntObject");
            // Both static ID maps on MEntObject are replaced with fresh empty dictionaries before
            // the request is built, so every test starts from the same static state.
            ids.GetField("IDFieldByTableName", Any).SetValue(null, new Dictionary<string, string>());
            ids.GetField("IDFieldByName", Any).SetValue(null, new Dictionary<string, string>());
            object req = Request("<request cmd=\"get\" version=\"1.0\">" + query + "</request>");
            object material = New("MEntObject", "Material");
            // TableName is set through reflection with the Any flags, so the setter is found even
            // if it is not public.
            ids.GetProperty("TableName", Any).SetValue(material, "Materials", null);
            var columns = (IDictionary)Get(material, "Columns");
            // Only ID and Name are registered, so Colour stays unknown: as a requested field it
            // draws a warning, and as a filter it draws an error.
            foreach (string c in new[] { "ID", "Name" })
                columns[c] = New("Column", c, null, null, "Materials");
            // The registered object is handed to the request, and then the first body element, the
            // Material element, is pushed onto ElementStack before any GetQuery call.
            Call(req, "SetMEntObject", material);
            ((IList)Get(req, "ElementStack")).Add(((XDocument)Get(req, "Document")).Root.Elements().First());
            return req;
        }

        /// <summary>
        /// Splits on spaces, CR and LF and rejoins with single spaces, so "SELECT\r\n  ID" becomes
        /// "SELECT ID" and layout does not affect the comparisons; tabs are kept.
        /// </summary>
        static string Words(string sql) { return string.Join(" ", sql.Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)); }

        [Fact]
        public void AGetRequestBecomesTheQuerySentToTheServer()
        {
            object req = MaterialRequest("<Material fields=\"ID,Name,Colour\" filters=\"Name=St*\" orderby=\"-Name\" />");

            string sql = (string)Call(req, "GetQuery", false);

            // Traced: fields ID,Name,Colour keep only the two known columns, Name=St* becomes LIKE
            // 'St%', and orderby -Name becomes ORDER BY ... DESC.
            Assert.Equal("SELECT ID=Materials.ID,Name=Materials.Name FROM Materials WHERE Materials.Name LIKE 'St%' ORDER BY Materials.Name DESC", Words(sql));
            // The unknown field in fields is reported as a warning while the query is still built.
            var warning = ResponseXml(req).Element("warnings").Element("Warning");
            Assert.Equal("UnknownField", (string)warning.Attribute("Name"));
        }

        [Fact]
        public void FilterValuesAreQuotedListsAreInAndUnknownFieldsAreRefused()
        {
            // The apostrophe in O'Neil is doubled inside the literal, and a semicolon list such as
            // 3;5 turns into IN with each value quoted.
            Assert.Contains("WHERE Materials.Name='O''Neil'", Words((string)Call(MaterialRequest("<Material fields=\"ID\" filters=\"Name=O'Neil\" />"), "GetQuery", false)));
            Assert.Contains("WHERE Materials.ID IN ('3','5')", Words((string)Call(MaterialRequest("<Material fields=\"ID\" filters=\"ID=3;5\" />"), "GetQuery", false)));

            object req = MaterialRequest("<Material fields=\"ID\" filters=\"Colour=red\" />");
            // An unknown filter column yields an empty query string, and the response carries an
            // error rather than a warning.
            Assert.Equal("", Call(req, "GetQuery", false));
            Assert.Equal("UnknownField", (string)ResponseXml(req).Element("errors").Element("Error").Attribute("Name"));
        }

        [Fact]
        public void MalformedRequestsAnswerWithErrorsAndWarnings()
        {
            // A root element other than request leaves OK false and reports RequestBodyMissing.
            object notARequest = Request("<query cmd=\"get\" version=\"1.0\" />");
            Assert.False((bool)Get(notARequest, "OK"));
            Assert.Equal("RequestBodyMissing", (string)ResponseXml(notARequest).Element("errors").Element("Error").Attribute("Name"));

            // An unknown cmd and an unparsable limit are each reported as an error.
            Assert.Equal("InvalidRequest", (string)ResponseXml(Request("<request cmd=\"fetch\" version=\"1.0\" />")).Element("errors").Element("Error").Attribute("Name"));
            Assert.Equal("InvalidResultLimitFormat", (string)ResponseXml(Request("<request cmd=\"get\" version=\"1.0\" limit=\"a-b\" />")).Element("errors").Element("Error").Attribute("Name"));

            object noVersion = Request("<request cmd=\"post\" limit=\"5-20\" />");
            // "5-20" is parsed into the first two entries of Limit; the third stays 0.
            Assert.Equal(new[] { 5, 20, 0 }, (int[])Get(noVersion, "Limit"));
            XElement response = ResponseXml(noVersion);
            Assert.Null(response.Element("errors"));
            // A missing version only adds a warning, so the errors element is absent.
            Assert.Equal("Version missing", (string)response.Element("warnings").Element("Warning").Attribute("Message"));
        }

        [Fact]
        public void EachThumbnailElementTakesOnlyItsOwnDocumentsAndARenderFailureReachesTheCaller()
        {
            // Both thumbnail elements are qualified with the namespace read from the NS_METAOBJECT
            // constant, and the temp path serves as a directory that exists.
            string ns = (string)T("MEntObject").GetField("NS_METAOBJECT", Any).GetValue(null);
            string dir = System.IO.Path.GetTempPath();
            object req = Request("<request cmd=\"get\" version=\"1.0\" xmlns:x=\"" + ns + "\">"
                + "<x:DocumentThumbnail path=\"" + dir + "\" filters=\"ID=1\" flags=\"byname\" />"
                + "<x:DocumentThumbnail path=\"" + dir + "\" filters=\"ID=2,3\" /></request>");
            // Each element as Run's get does it (Run itself ends in AddResponse, whose body names a WPF type).
            foreach (XElement element in ((XDocument)Get(req, "Document")).Root.Elements())
                Call(req, "GetObjects", element);

            // Looking up by name and namespace returns a single object for both elements; its IDs
            // 2,3 and a SaveByName of false show that the first element's ID=1 and byname flag did
            // not carry over.
            object thumbnail = Call(req, "GetMEntObject", "DocumentThumbnail", ns);
            Assert.Equal(new[] { 2, 3 }, (List<int>)Get(thumbnail, "IDs"));
            Assert.False((bool)Get(thumbnail, "SaveByName"));

            Func<object> render = () => { throw new InvalidOperationException("cannot render"); };
            // ResultFromUIThread is closed over byte[] and invoked through reflection, so the
            // delegate's exception arrives wrapped in TargetInvocationException with its message
            // unchanged.
            var failure = Assert.Throws<TargetInvocationException>(() =>
                thumbnail.GetType().GetMethod("ResultFromUIThread").MakeGenericMethod(typeof(byte[])).Invoke(thumbnail, new object[] { render }));
            Assert.Equal("cannot render", failure.InnerException.Message);
        }
    }
}
