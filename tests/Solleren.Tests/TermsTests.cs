using System.Collections.Generic;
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
			terms.Load("\uFEFFCopyright\t(c) one\n/Card\tcommented out\nCard\tfirst\nno tab here\nInfomation\tA\\nB\textra column\nCard\tsecond\n");

			Assert.Equal("(c) one", terms.Copyright);
			Assert.Equal("A\nB", terms.Infomation);
			Assert.Equal("second", terms.Card);
			Assert.Equal(string.Empty, terms["no tab here"]);
			Assert.Throws<KeyNotFoundException>(() => terms.CurrentLevel);
		}
	}
}
