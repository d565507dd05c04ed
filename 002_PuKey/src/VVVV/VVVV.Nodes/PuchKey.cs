/*
 * Builds a text string on the Code output, one key at a time: each evaluation reads its own
 * previous Code value, optionally trims characters, optionally clears it, then appends the last
 * key captured while MouseLeft is on.
 */
#region usings

using System.ComponentModel.Composition;

using VVVV.PluginInterfaces.V1;
using VVVV.PluginInterfaces.V2;
using VVVV.Utils.VColor;
using VVVV.Utils.VMath;

using VVVV.Core.Logging;

#endregion usings

namespace VVVV.Nodes
{
	#region PluginInfo
	[PluginInfo(Name = "PuchKey", Category = "Value", Help = "Basic template with one value in/out", Tags = "")]
	#endregion PluginInfo
	public class ValuePuchKeyNode : IPluginEvaluate
	{
		#region fields & pins
		[Input("LastKey")]
		ISpread<string> FLastKey;
		[Input("MouseLeft")]
		ISpread<bool>FMouseLeft;
		[Input("Del")]
		ISpread<bool> FDel;
		[Input("reset")]
		ISpread<bool> FReset;
		
		[Output("Output")]
		ISpread<double> FOutput;
		[Output("Code")]
		ISpread<string> FCode;

		[Import()]
		ILogger FLogger;
		#endregion fields & pins
		
		//called when data for any output pin is requested
		public void Evaluate(int SpreadMax)
        {
            string key = "";
            for (int i = 0; i < SpreadMax; i++)
            {
                // Runs once per loop pass, so one evaluation with SpreadMax 3 and Del on trims up
                // to three characters, turning "abcd" into "a".
                if (FDel[0] && !string.IsNullOrEmpty(FCode[0]))
                {
                    FCode[0] = FCode[0].Remove(FCode[0].Length - 1, 1);
                }
                if (FMouseLeft[0])
                {
                    // A later index overwrites an earlier one, so only the last slice of LastKey
                    // is kept.
                    key = FLastKey[i];
                }
            }
            if (FReset[0])
            {
                // The key is appended after this clear, so a key captured in the same evaluation
                // survives a reset.
                FCode[0] = "";
            }
            FCode[0] = FCode[0] + key;

        }
	}
}
