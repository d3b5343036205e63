/*
 * Maps the TurnDefaultHolder entity to its table for NHibernate, with rows loaded behind lazy
 * proxies. Several columns, such as Hand_Of_Cut and STL_File_Name, use underscore names that
 * differ from the property names, so each column is named explicitly.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;


namespace VelvaRix.Mapping
{
 public class TurnDefaultHolderMap:ClassMap<TurnDefaultHolder>
 {
  public TurnDefaultHolderMap()
  {
   Table("TurnDefaultHolder");
   LazyLoad();

   // With Identity the database assigns ID on insert, so NHibernate runs the INSERT as soon as the
   // entity is saved in order to learn the key.
   Id(x => x.Id).GeneratedBy.Identity().Column("ID");
   Map(x => x.LeadAngle).Column("LeadAngle").Not.Nullable();
   Map(x => x.ShankWidth).Column("ShankWidth").Not.Nullable();
   Map(x => x.ShankHeight).Column("ShankHeight").Not.Nullable();
   Map(x => x.Comment).Column("Comment");
   Map(x => x.HolderEdge).Column("HolderEdge").Not.Nullable();
   Map(x => x.ToolOrientation).Column("ToolOrientation").Not.Nullable();
   Map(x => x.AllowableInsert).Column("Allowable_Insert");
   Map(x => x.ShankThickness).Column("Shank_Thickness");
   Map(x => x.HandOfCut).Column("Hand_Of_Cut");
   Map(x => x.ShapeDefinedFrom).Column("Shape_Defined_From");
   Map(x => x.StlFileName).Column("STL_File_Name");
   Map(x => x.StlFileUnit).Column("STL_File_Unit");
   Map(x => x.CoordinateSystem).Column("CoordinateSystem");
   Map(x => x.ComponentName).Column("ComponentName");
   Map(x => x.HolderNo).Column("HolderNo");
   Map(x => x.Description).Column("Description");
  }
 }
}
