/*
 * Column-name constants nested as info.tokenSQL, so callers write names such as
 * info.tokenSQL.TT_Units.
 */
namespace VelvaRix.Conf
{
  /// <summary>
  /// Column names of the TurnTool table, read by TurnToolMap.
  /// </summary>
  public static class info
  {
    public static class tokenSQL
    {
      /// <summary>
      /// Being const, each value is copied into the code that uses it, so that code must be rebuilt
      /// after a value changes.
      /// </summary>
      public const string ColumnId = "ID";
      public const string TT_InsertType = "InsertType";
      public const string TT_InsertId = "InsertID";
      public const string TT_HolderType = "HolderType";
      public const string TT_HolderId = "HolderID";
      public const string TT_HandOfTool = "HandOfTool";
      public const string TT_Comment = "Comment";
      public const string TT_Units = "Units";
      public const string TT_Protrusion = "Protrusion";
      public const string TT_Description = "Description";
    }
  }
}
