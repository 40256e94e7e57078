/*
 * Builds a timetable plugin whose reader returns a new, empty Table named by the application's
 * timetable manager.
 */
using TelnoNo.Plugins.Bases;
using TelnoNo.RSTimeTable;
using TelnoNo.Managers;

namespace TelnoNo.Plugins.Extensions.EmptyTable {
  public class EmptyTable : TelnoNoReader {
    public EmptyTable() : base("空テーブル", "空のテーブルを生成する。") {}
    //----------------------------------------------------------------------------
    public override Table CreateTable()
    {
      Table table = new Table();
      // The name is the only field set here; everything else keeps whatever the Table constructor
      // leaves.
      table.Name = ApplicationManager.GetInstance().TimeTableManager.GetNewName();
      //------------------------------------------------------------------------
      return table;
    }

  }
}
