/*
 * Checks the Terms loader on a crafted text, then scans the game's source tree for string.Format
 * calls whose format is a term and checks that each term has a placeholder for each argument.
 * Terms are matched directly or through a name assigned from them; member assignments are shared
 * across all files, local ones stay in their own file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Solleren.TSS.Models;
using Xunit;

namespace Solleren.Tests
{
	public class TermsTests
	{
		[Fact]
		public void LoadReadsTabSeparatedDefinitions()
		{
			var terms = new Terms();
			// The BOM is dropped, the later duplicate Card wins, "\\n" becomes a newline, a third
			// column is ignored, and a line without a tab maps to an empty string.
			terms.Load("\uFEFFCopyright\t(c) one\n/Card\tcommented out\nCard\tfirst\nno tab here\nInfomation\tA\\nB\textra column\nCard\tsecond\n");

			Assert.Equal("(c) one", terms.Copyright);
			Assert.Equal("A\nB", terms.Infomation);
			Assert.Equal("second", terms.Card);
			Assert.Equal(string.Empty, terms["no tab here"]);
			Assert.Throws<KeyNotFoundException>(() => terms.CurrentLevel);
		}

		/// <summary>
		/// Every term the code passes to string.Format with n arguments, itself or through a name it
		/// was set to (a variable of the same file, or a member set from another file), holds the
		/// placeholders {0}..{n-1}.
		/// </summary>
		[Fact]
		public void EveryTermTheCodeFormatsHasAPlaceholderForEachArgument()
		{
			string root = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "002_Solleren"))) root = Path.GetDirectoryName(root);
			var terms = new Terms();
			terms.Load(File.ReadAllText(Path.Combine(root, "002_Solleren", "Resources", "TermDefinition.txt")));
			// The code without its comments and with its strings emptied.
			var files = Directory.GetFiles(Path.Combine(root, "002_Solleren", "src"), "*.cs", SearchOption.AllDirectories)
				.Select(f => Regex.Replace(Regex.Replace(File.ReadAllText(f), @"""(\\.|[^""\\])*""", "\"\""), @"//.*", "")).ToList();
			const string term = @"(?:TermDefinition\.Instance|terms)\.(?<k>\w+)";
			// Matches "x = terms.K;" and "x = cond ? terms.A : terms.B;", so both branches' keys
			// are captured; a leading dot marks a member assignment.
			var set = new Regex(@"(?<member>\.)?(?<name>\w+) = ([^;?]*\? )?" + term + "( : " + term + ")?;");
			var members = files.SelectMany(f => set.Matches(f)).Where(m => m.Groups["member"].Success).ToList();
			var lacking = new List<string>();
			foreach (string code in files)
			{
				var named = set.Matches(code).Where(m => !m.Groups["member"].Success).Concat(members).ToList();
				foreach (Match call in Regex.Matches(code, @"[sS]tring\.Format\(\s*(" + term + @"|(?<name>\w+))\s*,"))
				{
					int n = 1;
					// Counts top-level commas until the call's closing parenthesis drops depth
					// below zero: for "terms.X, a, f(b, c))" n ends at 2, since the comma inside f
					// is nested.
					for (int i = call.Index + call.Length, depth = 0; depth >= 0; i++)
					{
						if ("([{".IndexOf(code[i]) >= 0) depth++;
						else if (")]}".IndexOf(code[i]) >= 0) depth--;
						else if (code[i] == ',' && depth == 0) n++;
					}
					var keys = call.Groups["k"].Success ? new List<string> { call.Groups["k"].Value }
						: named.Where(m => m.Groups["name"].Value == call.Groups["name"].Value).SelectMany(m => m.Groups["k"].Captures.Select(c => c.Value)).ToList();
					foreach (string key in keys)
					{
						string text = (string)typeof(Terms).GetProperty(key).GetValue(terms);
						lacking.AddRange(Enumerable.Range(0, n).Where(i => !text.Contains("{" + i)).Select(i => key + " {" + i + "}"));
					}
				}
			}
			Assert.Empty(lacking);
		}
	}
}
