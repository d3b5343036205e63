/*
 * Maps MillHolderLibrary onto the MillHolderLibrary table, with a generated ID and all holder
 * dimensions required.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class MillHolderLibraryMap : ClassMap<MillHolderLibrary>
    {
        public MillHolderLibraryMap()
        {
            // DynamicInsert builds each INSERT from only the non-null properties, so columns left
            // out get the database's defaults.
            DynamicInsert();
            Table("MillHolderLibrary");
            // LazyLoad lets NHibernate return a proxy for this class and read the row only when a
            // member is first used.
            LazyLoad();
            Id(x => x.Id)
                .GeneratedBy.Increment()
                .Column("ID");
            Map(x=> x.HolderNumber).Column("HolderNumber").Not.Nullable();
            Map(x => x.HolderType).Column("HolderType").Not.Nullable();
            Map(x => x.HolderSpecification).Column("HolderSpecification").Not.Nullable();
            Map(x => x.TopDiameter).Column("TopDiameter").Not.Nullable();
            Map(x => x.BottomDiameter).Column("BottomDiameter").Not.Nullable();
            Map(x => x.OverallLength).Column("OverallLength").Not.Nullable();
            Map(x => x.BottomLength).Column("BottomLength").Not.Nullable();
        }
    }
}
