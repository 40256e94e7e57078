using System.Xml;

namespace TelnoNo.Singer
{
	/// <summary>
	/// One Trigger element of a singer file. A trigger is on when its default is "on"; a part whose
	/// trigger is off is not drawn.
	/// </summary>
	class Trigger
	{
		private string name;
		private bool on;

		public Trigger(XmlElement _elm)
		{
			name = _elm.GetAttribute("name");
			on = _elm.GetAttribute("default") == "on";
		}

		public string Name
		{
			get { return name; }
		}

		public bool Judge(double _tm, string _symbol)
		{
			return on;
		}
	}
}
