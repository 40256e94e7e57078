/*
 * Holds triggers by name. The first trigger with a given name is kept, a later one is refused with
 * false, and an unknown name looks up to null.
 */
using System.Collections.Generic;

namespace TelnoNo.Singer
{
	class TriggerList
	{
		Dictionary<string, Trigger> triggers = new Dictionary<string, Trigger>();

		public TriggerList()
		{
		}

		public bool AddTrigger(Trigger _trigger)
		{
			if (triggers.ContainsKey(_trigger.Name))
			{
				return false;
			}
			triggers.Add(_trigger.Name, _trigger);
			return true;
		}
		public Trigger GetTrigger(string _name)
		{
			if (!triggers.ContainsKey(_name))
			{
				return null;
			}
			return triggers[_name];
		}
	}
}
