/*
 * Drives plugin nodes through Program.Run, feeding each frame as a line of pin assignments and
 * collecting the Code output of every frame. The host leaves unnamed inputs unchanged, so a value
 * such as MouseLeft=true persists into later frames. HalfNode checks the host itself.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PluginHost;
using VVVV.PluginInterfaces.V1;
using VVVV.PluginInterfaces.V2;
using Xunit;

namespace Tests
{
	/// <summary>
	/// HalfNode has no inputs, so the host passes SpreadMax 1 and the output becomes 0.5.
	/// </summary>
	[PluginInfo(Name = "Half")]
	public class HalfNode : IPluginEvaluate
	{
		[Output("Output")]
		public ISpread<double> FOutput;

		public void Evaluate(int SpreadMax)
		{
			FOutput[0] = SpreadMax / 2.0;
		}
	}

	public class PuchKeyTests
	{
		/// <summary>
		/// Returns one Code value per frame, joined with '|', so an empty code shows up as nothing
		/// between two bars.
		/// </summary>
		static string Codes(string name, params string[] frames)
		{
			var writer = new StringWriter();
			Program.Run(name, new StringReader(string.Join("\n", frames)), writer);
			return string.Join("|", Regex.Matches(writer.ToString(), "Code=(\\S*)").Select(match => match.Groups[1].Value));
		}

		[Theory]
		[InlineData("20941300", "")]
		[InlineData("PuKey", "")]
		[InlineData("ValuePuchKeyNode", "MaxKeys=9 ")]
		public void ClicksAppendKeysInOrderAndDelRemovesTheLastUntilEmpty(string name, string start)
		{
			Assert.Equal("1|12|1||", Codes(name, start + "LastKey=1 MouseLeft=true", "LastKey=2", "MouseLeft=false Del=true", "Del=true", "Del=true"));
		}

		[Theory]
		[InlineData("PuKey", "")]
		[InlineData("ValuePuchKeyNode", "MaxKeys=9 ")]
		public void ResetClearsTheCode(string name, string start)
		{
			Assert.Equal("1|", Codes(name, start + "LastKey=1 MouseLeft=true", "MouseLeft=false reset=true"));
		}

		[Fact]
		public void MaxKeysStopsFurtherKeys()
		{
			// With MaxKeys=2, the key 3 in the third frame leaves the code at 12.
			Assert.Equal("1|12|12", Codes("ValuePuchKeyNode", "MaxKeys=2 LastKey=1 MouseLeft=true", "LastKey=2", "LastKey=3"));
		}

		[Fact]
		public void HostFillsPublicOutputOnlyPinsAndPrintsThemInvariantly()
		{
			// A German culture would format 0.5 as 0,5, so this setting shows whether the host
			// prints invariantly.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			var writer = new StringWriter();
			// Loading "Tests" selects this assembly's HalfNode, and "\n" gives a single empty
			// frame.
			Program.Run("Tests", new StringReader("\n"), writer);
			Assert.Equal("Output=0.5", writer.ToString().Trim());
		}
	}
}
