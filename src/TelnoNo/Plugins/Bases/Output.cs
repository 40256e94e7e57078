/*
 * Abstract plugin base that registers under the Output type; subclasses implement Practice.
 */
using TelnoNo.Plugins;


namespace TelnoNo.Plugins.Bases
{
	public abstract class Output : PluginBase
	{
		public abstract bool Practice();

		public Output(string _name, string _info)
			: base(_name, _info, typeof(Output))
		{
		}

	}
}
