// Example host: does vvvv's part for one plugin node, evaluating it once for each frame of pin values read from standard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using VVVV.PluginInterfaces.V1;
using VVVV.PluginInterfaces.V2;

namespace PluginHost
{
	/// <summary>
	/// Reads and writes wrap the index modulo Count, so index 5 on a two-slice spread reaches slice
	/// 1; on an empty spread the modulo throws DivideByZeroException.
	/// </summary>
	public class Spread<T> : List<T>, ISpread<T>
	{
		/// <summary>
		/// This indexer hides the List indexer rather than overriding it, so the wrapping applies
		/// only when the spread is used as ISpread or Spread.
		/// </summary>
		public new T this[int index]
		{
			get { return base[index % Count]; }
			set { base[index % Count] = value; }
		}
	}

	public static class Program
	{
		public static void Main(string[] args)
		{
			Run(args[0], Console.In, Console.Out);
		}

		public static void Run(string name, TextReader reader, TextWriter writer)
		{
			// Takes the first type marked with PluginInfo; First throws if the assembly has none.
			var type = Assembly.Load(name).GetTypes().First(t => t.IsDefined(typeof(PluginInfoAttribute)));
			var node = (IPluginEvaluate)Activator.CreateInstance(type);
			var inputs = new Dictionary<string, IList>();
			var outputs = new Dictionary<string, IList>();
			foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				var input = field.GetCustomAttribute<InputAttribute>();
				var output = field.GetCustomAttribute<OutputAttribute>();
				if (input == null && output == null)
					continue;
				// Each pin field must be a generic type whose first type argument is the slice
				// type, as ISpread<double> gives double.
				var slice = field.FieldType.GetGenericArguments()[0];
				var spread = (IList)Activator.CreateInstance(typeof(Spread<>).MakeGenericType(slice));
				// Every spread starts with one default slice so a node can index slice 0 before
				// any input arrives; string gets "" because Activator cannot construct a string.
				spread.Add(slice == typeof(string) ? "" : Activator.CreateInstance(slice));
				field.SetValue(node, spread);
				if (input != null)
					inputs[input.Name] = spread;
				else
					outputs[output.Name] = spread;
			}
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				foreach (var pair in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
				{
					// Each token has the form pin=v1,v2 and is split at its first '='. Input pins
					// that a line does not name keep their values from earlier frames.
					var pin = pair.Split('=', 2);
					var spread = inputs[pin[0]];
					var slice = spread.GetType().GetGenericArguments()[0];
					spread.Clear();
					foreach (var value in pin[1].Split(','))
						spread.Add(Convert.ChangeType(value, slice, CultureInfo.InvariantCulture));
				}
				// SpreadMax is the largest input slice count, or 1 when there are no inputs, so
				// A=1,2,3 B=5 gives 3.
				node.Evaluate(inputs.Values.Select(spread => spread.Count).DefaultIfEmpty(1).Max());
				// Writes one line per frame as name=slices, using invariant culture so decimals
				// print with a point.
				writer.WriteLine(string.Join(" ", outputs.Select(pin => pin.Key + "=" + string.Join(",", pin.Value.Cast<object>().Select(value => Convert.ToString(value, CultureInfo.InvariantCulture))))));
			}
		}
	}
}
