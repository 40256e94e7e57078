/*
 * Keeps a named list of lip-sync intervals ordered by start. A new interval is either refused when
 * it overlaps an existing one or forced in by cutting the older ones short.
 */
using System.Collections.Generic;

namespace TelnoNo.RSTimeTable
{
	/// <summary>
	/// 名前付きの口パクテーブル。区間は開始順に並び、重ならない。
	/// </summary>
	public class Table
	{
		public string Name = "";
		List<Unit> units = new List<Unit>();

		public IList<Unit> Units
		{
			get { return units; }
		}

		/// <summary>
		/// 保持している区間と重なる区間は追加しない。
		/// </summary>
		public bool AddUnit(Unit _unit)
		{
			return AddUnit(_unit, false);
		}

		/// <summary>
		/// _force が true なら重なっていても追加し、重なった区間は新しい区間の開始で打ち切る
		/// （長さが無くなった区間は取り除く）。
		/// </summary>
		public bool AddUnit(Unit _unit, bool _force)
		{
			// Half-open overlap test: an interval ending exactly where the new one starts does not
			// overlap it.
			List<Unit> overlaps = units.FindAll(u => u.Start < _unit.End && _unit.Start < u.End);
			if (overlaps.Count > 0)
			{
				if (!_force)
				{
					return false;
				}
				foreach (Unit u in overlaps)
				{
					u.End = _unit.Start;
					// Example: existing 1–5 with new 2–3 becomes 1–2, and its tail is lost.
					// Existing 3–5 with new 2–4 gets End 2, which is at or before Start 3, so it
					// is removed.
					if (u.End <= u.Start)
					{
						units.Remove(u);
					}
				}
			}
			// Inserting before the first unit that starts later puts equal starts after existing
			// ones. When no unit starts later, index is -1 and the unit is appended.
			int index = units.FindIndex(u => u.Start > _unit.Start);
			units.Insert(index < 0 ? units.Count : index, _unit);
			return true;
		}
	}
}
