/*
 * Builds a text code from key names, kept in the output's first slot across evaluations. While
 * MouseLeft is on, the key from the last spread slot is appended unless the code already reaches
 * MaxKeys characters. Del trims characters, and reset clears the code before the append.
 */
#region usings
using System;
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
	[PluginInfo(Name = "PuchKey", Category = "Value", Help = "PushKey", Tags = "cyvanix")]
	#endregion PluginInfo
	public class ValuePuchKeyNode : IPluginEvaluate
	{
		#region fields & pins
		[Input("LastKey")]
		ISpread<String> FLastKey;
		[Input("MouseLeft")]
		ISpread<bool> FMouseLeft;
		[Input("MaxKeys")]
		ISpread<int> FMaxKeys;
		[Input("Del")]
		ISpread<bool> FDel;
		[Input("reset")]
		ISpread<bool> FReset;
		

		[Output("Code")]
		ISpread<String> FCode;

		[Import()]
		ILogger FLogger;
		
		#endregion fields & pins
		
		//called when data for any output pin is requested
		public void Evaluate(int SpreadMax)
		{
            String key = "";
            for (int i = 0; i < SpreadMax; i++)
            {
                // Del removes one character per loop pass, so with SpreadMax 3 and Del on, "abcd"
                // becomes "a".
                if (FDel[0] == true && FCode[0].Length > 0)
                {
                    FCode[0] = FCode[0].Remove(FCode[0].Length - 1,1);
                }
                if (FMouseLeft[0] == true)
                {
                    key = FLastKey[i];
                    // Length counts characters rather than keys, so a multi-character key name can
                    // push the code past MaxKeys.
                    if (FCode[0].Length >= FMaxKeys[0])
                    {
                        key = "";
                    }
                }
            }
            // Clearing happens before the append, so a key taken this frame still lands on the
            // empty code.
            if (FReset[0] == true) 
            {
                FCode[0] = "";
            }
            FCode[0] = FCode[0] + key;
		}
	}
}
