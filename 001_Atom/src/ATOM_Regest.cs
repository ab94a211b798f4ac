/*
 * Provides a small reflection-driven unit test framework. The Assert methods compare values,
 * streams and files, and on failure throw AssertFailedException carrying a list of messages.
 * TestRunner.GatherTests finds fixture classes and their test, prefix and suffix methods in an
 * assembly, and must run before RunTests. RunTests sorts the fixtures, creates one instance per
 * fixture, and runs prefix, test and suffix for each test, reporting every phase to the Monitor
 * event; a false return from Monitor aborts the run. Static flags (Regenerate, RunWindiff,
 * StopTests, Tag) are shared between the file asserts and the runner.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Atom
{
	/// <summary>
	/// Marks a method to run before each test of its fixture. It must take no parameters and return
	/// void, and if several are marked, GatherTests keeps the last one reflection returns.
	/// </summary>
	[AttributeUsage( AttributeTargets.Method, AllowMultiple=false)]
	public class TestPrefixAttribute : Attribute	// public API
	{
		public TestPrefixAttribute() {}
	}

	/// <summary>
	/// Marks a method to run after each test of its fixture, with the same signature rule and
	/// last-one-wins choice as the prefix.
	/// </summary>
	[AttributeUsage( AttributeTargets.Method)]
	public class TestSuffixAttribute : Attribute	// public API
	{
		public TestSuffixAttribute() {}
	}

	/// <summary>
	/// Custom exception thrown by Assert class.
	/// </summary>
	public class AssertFailedException : Exception	// public API
	{
		private List<string>	mMsgs;

		/// <summary>
		/// The base message is the first entry, or null for an empty list; the full list stays
		/// available through Messages.
		/// </summary>
		public AssertFailedException(List<string> msgs) : base(msgs.FirstOrDefault())
		{
			mMsgs = msgs;
		}

		public List<string>	Messages
		{
			get { return mMsgs; }
		}
	}

	public class Assert
	{
		public static void AreEqual(object a, object b)
		{
			AreEqual(a, b, "");
		}

		/// <summary>
		/// On mismatch, Equal has already appended messages from the innermost difference outward,
		/// and the caller's formatted message goes last. The visited sets are fresh for each call.
		/// Because msg always goes through string.Format, literal braces must be written as {{ }}
		/// even when no args are given.
		/// </summary>
		public static void AreEqual(object a, object b, string msg, params object[] args)
		{
			List<string>		msgs = new List<string>();
			HashSet<object>		aVisited = new HashSet<object>();
			HashSet<object>		bVisited = new HashSet<object>();
			if (!Equal(a, b, ref msgs, ref aVisited, ref bVisited))
			{
				if ((msg = string.Format(msg, args)).Length > 0)
					msgs.Add(msg);
				throw new AssertFailedException(msgs);
			}
		}

		public static void AreClose(double a, double b, double fThreshold)
		{
			AreClose(a, b, fThreshold, "");
		}

		public static void AreClose(double a, double b, double fThreshold, string msg, params object[] args)
		{
			// The NaN checks are needed because Math.Abs(NaN) > threshold is false, so a NaN input
			// would otherwise pass.
			if (Math.Abs(a-b)>fThreshold  ||  double.IsNaN(a)  ||  double.IsNaN(b))
			{
				List<string>		msgs = new List<string>();
				msgs.Add(string.Format("Assert.AreClose failed: {0} and {1} are not within {2}", a, b, fThreshold));
				if ((msg = string.Format(msg, args)).Length > 0)
					msgs.Add(msg);
				throw new AssertFailedException(msgs);
			}
		}

		/// <summary>
		/// Lengths are compared first, as boxed longs through the primitive branch of Equal. Each
		/// stream is then read into an array from its current position, and the arrays are compared
		/// element by element by the array branch.
		/// </summary>
		public static void AreEqual(System.IO.Stream stm1, System.IO.Stream stm2)
		{
			AreEqual(stm1.Length, stm2.Length, "Stream sizes different");

			byte[]				dat1 = new byte[stm1.Length];
			byte[]				dat2 = new byte[stm2.Length];
			stm1.Read(dat1, 0, (int)stm1.Length);
			stm2.Read(dat2, 0, (int)stm2.Length);
			AreEqual(dat1, dat2, "Stream contents different");
		}

		public static void AreNotEqual(object a, object b)
		{
			AreNotEqual(a, b, "");
		}

		/// <summary>
		/// Fails only when Equal finds no difference. Any messages Equal collected along the way
		/// stay ahead of the failure text.
		/// </summary>
		public static void AreNotEqual(object a, object b, string msg, params object[] args)
		{
			List<string>		msgs = new List<string>();
			HashSet<object>		aVisited = new HashSet<object>();
			HashSet<object>		bVisited = new HashSet<object>();
			if (Equal(a, b, ref msgs, ref aVisited, ref bVisited))
			{
				msgs.Add(string.Format("Assert.AreNotEqual failed; value<{0}>.", a));
				if ((msg = string.Format(msg,args)).Length > 0)
					msgs.Add(msg);
				throw new AssertFailedException(msgs);
			}
		}

		public static void AreSame(object a, object b)
		{
			AreSame(a, b, "");
		}

		public static void AreSame(object a, object b, string msg, params object[] args)
		{
			if (!object.ReferenceEquals(a, b))
			{
				List<string>		msgs = new List<string>();
				// Both arguments cannot be null here, because ReferenceEquals(null, null) is true,
				// so (a ?? b) always gives an object whose type can be named.
				msgs.Add(string.Format("Assert.AreSame failed; different <{0}>", (a ?? b).GetType().Name));
				if ((msg = string.Format(msg,args)).Length > 0)
					msgs.Add(msg);
				throw new AssertFailedException(msgs);
			}
		}

		/// <summary>
		/// Golden-file check. If the reference is missing and the test file exists, the test file
		/// becomes the new reference and the check passes. If Regenerate is set or the test file is
		/// missing, the reference is copied over the test file and the check passes. Otherwise the
		/// files are compared line by line.
		/// </summary>
		public static void AreTextFilesEqual(string reference, string testfile)
		{
			if (!System.IO.File.Exists(reference)  &&  System.IO.File.Exists(testfile))
			{
				System.IO.File.Copy(testfile, reference);
			}
			else if (TestRunner.Regenerate  ||  !System.IO.File.Exists(testfile))
			{
				System.IO.File.Copy(reference, testfile, true);
			}
			else
			{
				int			line = 0;
				using (System.IO.StreamReader stmRef = new System.IO.StreamReader(reference))
				using (System.IO.StreamReader stmTest = new System.IO.StreamReader(testfile))
				{
					while (true)
					{
						line++;
						string			refLine = stmRef.ReadLine();
						string			testLine = stmTest.ReadLine();
						// Both readers ran out on the same line, so every line matched.
						if (refLine==null  &&  testLine==null)
							return;
						// One file has more lines than the other; RunDiff may open an external
						// diff and set StopTests.
						if (refLine==null  ||  testLine==null)
						{
							List<string>		msgs = new List<string>();
							msgs.Add(string.Format("Files different: {0} and {1} differing lengths", reference, testfile));
							TestRunner.RunDiff(reference, testfile);
							throw new AssertFailedException(msgs);
						}
						if (refLine!=testLine)
						{
							List<string>		msgs = new List<string>();
							msgs.Add(string.Format("Files different: {0} and {1} at line {2}", reference, testfile, line));
							TestRunner.RunDiff(reference, testfile);
							throw new AssertFailedException(msgs);
						}
					}
				}
			}
		}

		/// <summary>
		/// Without regeneration, lengths must match and bytes are compared from index skipprefix
		/// onward. For example, skipprefix=4 ignores any difference in bytes 0 to 3. The reference
		/// is never created from the test file here.
		/// </summary>
		public static void AreBinaryFilesEqual(string reference, string testfile, int skipprefix=0)
		{
			if (TestRunner.Regenerate  ||  !System.IO.File.Exists(testfile))
			{
				System.IO.File.Copy(reference, testfile, true);
			}
			else
			{
				byte[]		refBytes = System.IO.File.ReadAllBytes(reference);
				byte[]		testBytes = System.IO.File.ReadAllBytes(testfile);
				if (refBytes.Length!=testBytes.Length)
				{
					List<string>		msgs = new List<string>();
					msgs.Add(string.Format("Files different: {0} and {1} differing lengths", reference, testfile));
					throw new AssertFailedException(msgs);
				}
				for (int i=skipprefix;  i<refBytes.Length;  i++)
				{
					if (refBytes[i]!=testBytes[i])
					{
						List<string>		msgs = new List<string>();
						msgs.Add(string.Format("Files different: {0} and {1} different at {2}", reference, testfile, i));
						throw new AssertFailedException(msgs);
					}
				}
			}
		}

		/// <summary>
		/// Image files are compared byte for byte with no skipped prefix.
		/// </summary>
		public static void AreImageFilesEqual(string reference, string testfile)
		{
			AreBinaryFilesEqual(reference, testfile);
		}

		#region Equal
		/// <summary>
		/// Recursive structural comparison. It checks nulls, then reference identity, then
		/// already-seen objects, then runtime type. Delegates compare as equal. Primitives and
		/// strings use Equals, arrays and IList values are compared element by element, and any
		/// other class or struct is compared field by field. On failure it appends a message at
		/// each level on the way out.
		/// </summary>
		static bool Equal(object a, object b, ref List<string> msgs, ref HashSet<object> aVisited, ref HashSet<object> bVisited)
		{
			if (a==null  &&  b==null)
				return true;
			if (a==null  ||   b==null)
				return false;

			if (object.ReferenceEquals(a, b))
				return true;

			// Objects already seen are not compared again, which stops cyclic graphs from
			// recursing forever. If only one side has been seen before, the shapes differ. If both
			// have, they are taken as equal, since their first visit does the comparison.
			bool			aPresent = aVisited.Contains(a);
			bool			bPresent = bVisited.Contains(b);
			if (aPresent!=bPresent)
				return false;
			if (aPresent)				// only need 1 recurse
				return true;

			Type			aType = a.GetType();
			Type			bType = b.GetType();
			if (aType!=bType)
			{
				msgs.Add(string.Format("Types different: <{0}>, <{1}>", aType.Name, bType.Name));
				return false;
			}
			// Types deriving directly from MulticastDelegate, meaning delegate types, are treated
			// as equal without inspecting their targets.
			if (aType.BaseType==typeof(MulticastDelegate))
				return true;

			// Only reference types other than string are tracked. Boxed value types are new
			// objects on each field read, so they would never repeat.
			if (aType.IsClass  &&  aType!=typeof(string))
			{
				aVisited.Add(a);
				bVisited.Add(b);
			}
			// Mismatched primitive kinds, such as int 1 against long 1, were already rejected by
			// the type check above.
			if (aType.IsPrimitive  ||  aType==typeof(string))
			{
				if (!a.Equals(b))
				{
					msgs.Add(string.Format("Expected <{0}>, actual <{1}>", a, b));
					return false;
				}
				else
					return true;
			}
			else if (aType.IsArray)
			{
				System.Array	aList = (System.Array)a;
				System.Array	bList = (System.Array)b;
				int				aCount = aList.GetElemCount(), bCount = bList.GetElemCount();
				if (aCount!=bCount)
				{
					msgs.Add(string.Format("Array elem-counts different: <{0}>, <{1}>", aCount, bCount));
					return false;
				}
				int[]			aidx = new int[aList.Rank];
				int[]			bidx = new int[bList.Rank];
				for (int iel=0;  iel<aCount;  iel++)
				{
					aList.GetSplitIndices(iel, aidx);
					bList.GetSplitIndices(iel, bidx);
					// aidx and bidx come from the same running count iel, so any disagreement in a
					// dimension means the arrays have the same element count but a different
					// shape.
					for (int j=0;  j<aList.Rank;  j++)
						if (aidx[j]!=bidx[j])
						{
							msgs.Add(string.Format("Array sizes different"));
							return false;
						}

					if (!Equal(aList.GetValue(aidx), bList.GetValue(bidx), ref msgs, ref aVisited, ref bVisited))
					{
						// Builds the failing position per dimension; for example, a 2-D mismatch
						// at row 1, column 2 adds "Arrays differ at [1,2]".
						string		ret = "Arrays differ at [";
						for (int j=0;  j<aList.Rank;  j++)
						{
							if (j>0)
								ret+=",";
							ret+=aidx[j];
						}
						msgs.Add(ret+"]");
						return false;
					}
				}
				return true;
			}
			else if (aType.GetInterface("IList")!=null)
			{
				System.Collections.IList	aList = (System.Collections.IList)a;
				System.Collections.IList	bList = (System.Collections.IList)b;
				if (aList.Count!=bList.Count)
				{
					msgs.Add(string.Format("List elem-counts different: <{0}>, <{1}>", aList.Count, bList.Count));
					return false;
				}
				for (int i=0;  i<aList.Count;  i++)
				{
					if (!Equal(aList[i], bList[i], ref msgs, ref aVisited, ref bVisited))
					{
						msgs.Add(string.Format("Lists differ at [{0}]", i));
						return false;
					}
				}
				return true;
			}
			else if (aType.IsClass  ||  aType.IsValueType)
			{
				// Compares every instance field reflection returns for the runtime type, public
				// and non-public. It stops at the first differing field.
				foreach (System.Reflection.FieldInfo infoField in aType.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
				{
					if (!Equal(infoField.GetValue(a), infoField.GetValue(b), ref msgs, ref aVisited, ref bVisited))
					{
						string			desc = string.Format("Differing {0}.{1}", aType.Name, infoField.Name);
						msgs.Add(desc);
						return false;
					}
				}
				return true;								
			}
			return true;
		}
		#endregion

		/// <summary>
		/// The message list is built before the check but is only used when the value is false.
		/// </summary>
		public static void True(bool value)
		{
			List<string>	msgs = new List<string>();
			if (!value)
			{
				msgs.Add("Assert.True() failed");
				throw new AssertFailedException(msgs);
			}
		}
	}

	public class TestRunException : Exception	// public API
	{
		/// <summary>
		/// The message is formatted from msg and args. The inner exception is null for errors
		/// raised while gathering tests.
		/// </summary>
		public TestRunException(Exception innerExcept, string msg, params object[] args) : base(string.Format(msg,args), innerExcept)
		{
		}
	}
	public class TestRunner		// public API
	{
		#region Test
		/// <summary>
		/// Per-fixture state gathered by GatherTests: the type, its public parameterless
		/// constructor, the optional prefix and suffix, and the tests in reflection order.
		/// </summary>
		class Fixture
		{
			public System.Type								mType;
			/// <summary>
			/// Id of the fixture's first test. Its tests take consecutive ids midBase, midBase+1,
			/// and so on.
			/// </summary>
			public int										midBase;
			public System.Reflection.ConstructorInfo		mCons;

			public System.Reflection.MethodInfo				mPrefix;
			public System.Reflection.MethodInfo				mSuffix;

			public List<System.Reflection.MethodInfo>		mTests = new List<System.Reflection.MethodInfo>();
		}
		/// <summary>
		/// Test, prefix and suffix methods must take no parameters and return void, checked by the
		/// return type's full name.
		/// </summary>
		public void CheckMethodSignature(System.Reflection.MethodInfo method)
		{
			if (method.GetParameters().Length>0)
				throw new TestRunException(null, "Method {0}.{1} cannot take any parameters", method.DeclaringType.FullName, method.Name);
			if (method.ReturnType.FullName!="System.Void")
				throw new TestRunException(null, "Method {0}.{1} should return void", method.DeclaringType.FullName, method.Name);
		}
		#endregion
		private List<Fixture>	mFixtures = new List<Fixture>();

		#region Monitor
		public enum Phase
		{
			GatherFixture,
			GatherTest,
			FixturePrefix,
			TestPrefix,
			TestExecute,
			TestSuffix,
			FixtureSuffix,
			FixtureCrash,
			TestCrash,
			TestFailed,
			TestPassed,
			TestSkip,
			RunComplete,
		}
		/// <summary>
		/// With no subscriber the run always continues. With several subscribers, the return value
		/// of the last handler invoked decides.
		/// </summary>
		bool DoMonitor(Phase phase, string desc, int id)
		{
			if (Monitor==null)
				return true;
			return Monitor(this, phase, desc, id);
		}
		#endregion

		public int Fixtures
		{
			get { return mFixtures.Count; }
		}

		#region GatherTests
		/// <summary>
		/// Collect all tests from the assembly
		/// </summary>
		/// <returns>False if aborted</returns>
		public bool GatherTests(System.Reflection.Assembly assy)
		{
			// Continues numbering after the last fixture already gathered, so gathering from
			// several assemblies keeps test ids distinct. For example, a last fixture with midBase
			// 1 and 5 tests makes the next ids start at 6.
			int							idBase = 1;
			if (mFixtures.Count>0)
			{
				var						fixture = mFixtures[mFixtures.Count-1];
				idBase = fixture.midBase + fixture.mTests.Count;
			}

			List<System.Reflection.MethodInfo>		minfos = new List<System.Reflection.MethodInfo>();
			foreach (var typ in assy.GetTypes())
			{
				if (typ.GetCustomAttributes(typeof(TestFixtureAttribute), true).Length>0)
				{
					TestFixtureAttribute	attrib = (TestFixtureAttribute)typ.GetCustomAttributes(typeof(TestFixtureAttribute), true)[0];
					// When Tag is set, fixtures whose attribute tag differs are skipped entirely.
					if (!string.IsNullOrEmpty(Tag)  &&  attrib.Tag != Tag)
						continue;

					var						constructor = typ.GetConstructor(System.Type.EmptyTypes);
					if (constructor==null)
						throw new TestRunException(null, "Fixture {0} has no public, default constructor", typ.FullName);

					Fixture					fixture = new Fixture();
					fixture.mType = typ;
					fixture.mCons = constructor;
					fixture.midBase = idBase;

					// Fixtures are reported with a 1-based number: the count gathered so far plus
					// one.
					if (!DoMonitor(Phase.GatherFixture, GetTestName(typ), mFixtures.Count+1))
						return false;

					var						methods = typ.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static);
					foreach (var method in methods)
					{
						if (method.GetCustomAttributes(typeof(TestAttribute), false).Length>0)
						{
							// Methods flagged OnlyThis are collected across this call so the run
							// can be narrowed to them afterwards.
							if (method.GetCustomAttributes(typeof(TestAttribute), false).Where(x => ((TestAttribute)x).OnlyThis).Count()!=0)
							{
								minfos.Add(method);
							}
							CheckMethodSignature(method);

							// Test ids are handed out in discovery order here; RunTests renumbers
							// them after sorting.
							if (!DoMonitor(Phase.GatherTest, GetTestName(method), idBase++))
								return false;

							fixture.mTests.Add(method);
						}
						if (method.GetCustomAttributes(typeof(TestPrefixAttribute), false).Length>0)
						{
							CheckMethodSignature(method);
							fixture.mPrefix = method;
						}
						if (method.GetCustomAttributes(typeof(TestSuffixAttribute), false).Length>0)
						{
							CheckMethodSignature(method);
							fixture.mSuffix = method;
						}
					}

					mFixtures.Add(fixture);
				}
			}
			// With exactly one OnlyThis method, only fixtures whose simple type name matches its
			// declaring type are kept. In the first of those, only tests with the same method name
			// are kept.
			if (minfos.Count==1)
			{
				mFixtures.RemoveAll(x => x.mType.Name != minfos.FirstOrDefault().DeclaringType.Name);
				mFixtures.FirstOrDefault().mTests.RemoveAll(x => x.Name != minfos.FirstOrDefault().Name);
			}
			else if (minfos.Count>1)
				throw new TestRunException(null, "\"OnlyThis\" flag set for methods {0} in fixture(s) {1}.", minfos.Select(x => x.Name).ToCSV(), minfos.Select(x => x.DeclaringType.Name).ToCSV());

			return true;
		}
		/// <summary>
		/// Uses the attribute's Name, or the type's full name when Name is empty, and appends a
		/// non-empty tag in brackets; for example, Name "Parser" with Tag "fast" gives "Parser
		/// [fast]".
		/// </summary>
		string GetTestName(Type type)
		{
			TestFixtureAttribute			attrib = (TestFixtureAttribute)type.GetCustomAttributes(typeof(TestFixtureAttribute), true)[0];
			if (attrib.Name==null  ||  attrib.Name == "")
				return type.FullName;
			else
			{
				string						ret = attrib.Name;
				if (attrib.Tag!="")
					ret = ret + " [" + attrib.Tag + "]";
				return ret;
			}
		}
		/// <summary>
		/// Uses the test attribute's Name, or "DeclaringType.Method" when Name is empty.
		/// </summary>
		string GetTestName(System.Reflection.MethodInfo method)
		{
			TestAttribute				attrib = (TestAttribute)method.GetCustomAttributes(typeof(TestAttribute), true)[0];
			if (attrib.Name==null  ||  attrib.Name == "")
				return string.Format("{0}.{1}", method.DeclaringType.FullName, method.Name);
			else
				return attrib.Name;
		}
		#endregion
		/// <summary>
		/// When set, the file asserts overwrite test outputs with their references instead of
		/// comparing.
		/// </summary>
		public static bool Regenerate						{ get; set; }
		public static bool RunWindiff						{ get; set; }
		public static bool StopTests						{ get; set; }
		/// <summary>
		/// Does nothing unless RunWindiff is set. Otherwise it starts the program at WindiffPath
		/// with both paths quoted and sets StopTests, so RunTests stops after the current test.
		/// </summary>
		public static void RunDiff(string file1, string file2)
		{
			if (!RunWindiff)
				return;
			System.Diagnostics.Process.Start(WindiffPath, string.Format("\"{0}\" \"{1}\"", file1, file2));
			StopTests = true;
		}
		public static string WindiffPath					{ get; set; }
		public static string Tag							{ get; set; }			// only fixtures with this tag are tested, no tag means all fixtures are tested
		public Exception LastException
		{
			get { return mLastException; }
		}
		public event TestRunMonitor	Monitor;
		/// <summary>
		/// Sums the tests across all gathered fixtures after any OnlyThis filtering.
		/// </summary>
		public int Tests
		{
			get
			{
				int				ret = 0;
				foreach (var fixture in mFixtures)
					ret += fixture.mTests.Count;
				return ret;
			}
		}

		Exception			mLastException;
		public void RunTests()
		{
			#region mFixtures.Sort 
			if (mFixtures.Count>0)
			{
				// Sorts fixtures by the attribute's Order, then by display name. The ids are then
				// reassigned so that they follow the sorted order rather than discovery order.
				mFixtures = mFixtures.OrderBy(x => (x.mType.GetCustomAttributes(typeof(TestFixtureAttribute), true)[0] as TestFixtureAttribute).Order).ThenBy(x => GetTestName(x.mType)).ToList();
				int				idBase = 1;
				mFixtures.ForEach(delegate(Fixture x)
				{
					x.midBase = idBase;
					idBase += x.mTests.Count;
				});
			}
			#endregion

			// Reset so that a stop requested during an earlier run does not end this one.
			StopTests = false;

			List<string>				expectedList = new List<string>();
			List<string>				expectedTags = new List<string>();
			for (int ifixture=0;  ifixture<mFixtures.Count;  ifixture++)
			{
				Fixture					fixture = mFixtures[ifixture];
				string					fixtureName = GetTestName(fixture.mType);

				if (!DoMonitor(Phase.FixturePrefix, fixtureName, ifixture+1))
					return;

				object					obj = null;
				try
				{
					// One instance serves all tests of the fixture. If construction fails,
					// FixtureCrash is reported and all of the fixture's tests are skipped.
					obj = fixture.mCons.Invoke(null);
				} 
				catch (Exception e) 
				{
					mLastException = e;
					if (!DoMonitor(Phase.FixtureCrash, fixtureName, ifixture))
						return;
					continue;
				}

				for (int itest=0; itest<fixture.mTests.Count; itest++)
				{
					int						testId = itest + fixture.midBase;
					var						method = fixture.mTests[itest];
					string					testName = GetTestName(method);
					TestAttribute			attribute = (TestAttribute)method.GetCustomAttributes(typeof(TestAttribute), false)[0];
					// Skipped tests are still reported as TestExecute and then TestSkip. Their
					// prefix and suffix do not run.
					if (attribute.Skip)
					{
						if (!DoMonitor(Phase.TestExecute, testName, testId))
							return;
						if (!DoMonitor(Phase.TestSkip, testName, testId))
							return;
						continue;
					}

					if (fixture.mPrefix != null)
					{
						if (!DoMonitor(Phase.TestPrefix, testName, testId))
							return;

						// A failing prefix is reported as TestCrash, but the test itself still
						// runs.
						try
						{
							fixture.mPrefix.Invoke(obj, null);
						}
						catch (Exception e) 
						{
							mLastException = e;
							if (!DoMonitor(Phase.TestCrash, testName, testId))
								return;
						}
					}

					if (!DoMonitor(Phase.TestExecute, testName, testId))
						return;

					bool				exceptionThrown = false;
					try
					{
						// Collects the full type names and optional tags of every expected
						// exception before the test runs.
						expectedList.Clear();
						expectedTags.Clear();
						foreach (var except in method.GetCustomAttributes(typeof(ExpectedExceptionAttribute), false))
						{
							ExpectedExceptionAttribute	attr = (ExpectedExceptionAttribute)except;
							expectedList.Add(attr.TypeName);
							if (!string.IsNullOrEmpty(attr.TestTag))
								expectedTags.Add(((ExpectedExceptionAttribute)except).TestTag);
						}

						method.Invoke(obj, null);
					}
					catch (System.Reflection.TargetInvocationException e)
					{
						// Reflection wraps anything the test throws in TargetInvocationException,
						// so the inner exception is the one examined.
						mLastException = e.InnerException;

						if (mLastException is AssertFailedException)
						{
							if (!DoMonitor(Phase.TestFailed, testName, testId))
								return;
							// With RunWindiff on, an assertion failure ends the whole run at once,
							// skipping the suffix, Dispose and RunComplete.
							if (RunWindiff)
								return;
						}
						else
						{
							// The exception type's full name must be listed. If any tags were
							// given, Data["TestTag"] must also match one. For example, an
							// ArgumentException with no TestTag becomes "" through
							// Convert.ToString, matches no non-empty tag, and is reported as a
							// crash.
							bool				passed = expectedList.Contains(mLastException.GetType().FullName);
							if (passed  &&  expectedTags.Count > 0)
							{
								string				actualTag = Convert.ToString(mLastException.Data["TestTag"]);
								passed = expectedTags.Contains(actualTag);
							}

							if (passed)
							{
								if (!DoMonitor(Phase.TestPassed, testName, testId))
									return;
							}
							else
							{
								if (!DoMonitor(Phase.TestCrash, testName, testId))
									return;
							}
						}
						exceptionThrown = true;
					}
					if (!exceptionThrown)
					{
						// No exception was thrown but one was expected, so a synthesized failure
						// naming the first expected type is reported as TestFailed.
						if (expectedList.Count>0)
						{
							List<string>		msgs = new List<string>();
							msgs.Add(string.Format("Expected exception {0} not thrown", expectedList[0]));
							mLastException = new AssertFailedException(msgs);

							if (!DoMonitor(Phase.TestFailed, testName, testId))
								return;
						}
						else if (!DoMonitor(Phase.TestPassed, testName, testId))
							return;
					}

					// The suffix runs after every non-skipped test, whether it passed or failed,
					// unless the run returned earlier.
					if (fixture.mSuffix != null)
					{
						if (!DoMonitor(Phase.TestSuffix, testName, testId))
							return;

						try
						{
							fixture.mSuffix.Invoke(obj, null);
						}
						catch (Exception e) 
						{
							mLastException = e;
							if (!DoMonitor(Phase.TestCrash, testName, testId))
								return;
						}
					}

					if (StopTests)
						break;
				}

				// Dispose runs once, after all the fixture's tests. A failure there is reported as
				// TestCrash under the fixture name.
				if (obj is IDisposable)
				{
					if (!DoMonitor(Phase.FixtureSuffix, fixtureName, ifixture))
						return;

					try
					{
						((IDisposable)obj).Dispose();
					}
					catch (Exception e) 
					{
						mLastException = e;
						if (!DoMonitor(Phase.TestCrash, fixtureName, ifixture))
							return;
					}
				}
				if (StopTests)
					break;
			}

			// The handler's return value is ignored because nothing follows.
			DoMonitor(Phase.RunComplete, "", 0);
		}
	}
}
