/*
 * Builds a string on the Code output from frame to frame: each evaluation may trim trailing
 * characters, then appends a key taken when the left mouse button is down.
 */
#region usings
using System.ComponentModel.Composition;
using VVVV.PluginInterfaces.V1;
using VVVV.PluginInterfaces.V2;
using VVVV.Core.Logging;
#endregion usings

namespace VVVV.Nodes
{
	#region PluginInfo
	[PluginInfo(Name = "PuchKey", Category = "Value", Help = "Basic template with one value in/out", Tags = "")]
	#endregion PluginInfo
	public class ValuePuchKeyNode : IPluginEvaluate
	{

		[Input("LastKey")]
		ISpread<string> FLastKey;

		[Input("MouseLeft")]
		ISpread<bool> FMouseLeft;

		[Input("Del")]
		ISpread<bool> FDel;

		[Output("Output")]
		ISpread<double> FOutput;

		[Output("Code")]
		ISpread<string> FCode;

		[Import()]
		ILogger FLogger;
		
		//called when data for any output pin is requested
		public void Evaluate(int SpreadMax)
		{

			string val = "";
			for (int i = 0; i < SpreadMax; i++)
			{

				// This runs once per slice, so with SpreadMax 3 and Del set, up to three trailing
				// characters are removed in one frame.
				if (FDel[0] && !string.IsNullOrEmpty(FCode[0]))
				{

					FCode[0] = FCode[0].Remove(FCode[0].Length - 1, 1);
				}
				if (FMouseLeft[0])
				{

					// Each later slice overwrites val, so only the last slice's key is appended.
					val = FLastKey[i];

				}
			}
			FCode[0] = FCode[0] + val;
		}
	}
}
