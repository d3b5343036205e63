/*
 * Maps TechDbVerInfoTable onto TechDBVerInfoTable, using Version as the only mapped column.
 */
using FluentNHibernate.Mapping;
using VelvaRix.Model;

namespace VelvaRix.Mapping
{
    public class TechDbVerInfoTableMap : ClassMap<TechDbVerInfoTable>
    {
        public TechDbVerInfoTableMap()
        {
            Table("TechDBVerInfoTable");
            LazyLoad();
            // Assigned means the code must set Version before saving.
            Id(x=>x.Version)
                .GeneratedBy.Assigned()
                .Column("Version");
        }
    }
}
