// Stand-in for vvvv's plugin interface assemblies (VVVV.PluginInterfaces, VVVV.Core, VVVV.Utils): only what the PuchKey nodes use.
using System;

namespace VVVV.PluginInterfaces.V1
{
	public interface IPluginEvaluate
	{
		void Evaluate(int SpreadMax);
	}
}

namespace VVVV.PluginInterfaces.V2
{
	public class PluginInfoAttribute : Attribute
	{
		public string Name, Category, Help, Tags;
	}

	public class InputAttribute(string name) : Attribute
	{
		public string Name = name;
	}

	public class OutputAttribute(string name) : Attribute
	{
		public string Name = name;
	}

	/// <summary>
	/// Indexer only; vvvv's ISpread also has SliceCount.
	/// </summary>
	public interface ISpread<T>
	{
		T this[int index] { get; set; }
	}
}

namespace VVVV.Core.Logging
{
	public interface ILogger
	{
	}
}

namespace VVVV.Utils.VColor
{
	class Placeholder
	{
	}
}

namespace VVVV.Utils.VMath
{
	class Placeholder
	{
	}
}
