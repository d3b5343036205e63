using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FluentNHibernate;
using FluentNHibernate.Diagnostics;

namespace VelvaRix.DataBase
{
    /// <summary>
    /// The types of the assembly that holds the mappings, for the session factories. Where the
    /// window's WPF types cannot be loaded (under Mono), they are left out; none of them is a
    /// mapping.
    /// </summary>
    public class MappingTypeSource : ITypeSource
    {
        private readonly Assembly _assembly = typeof(Mapping.MillcMap).Assembly;

        /// <summary>
        /// The mappings of this assembly.
        /// </summary>
        public static PersistenceModel CreateModel()
        {
            var model = new PersistenceModel();
            model.AddMappingsFromSource(new MappingTypeSource());
            return model;
        }

        public IEnumerable<Type> GetTypes()
        {
            try
            {
                return _assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(x => x != null);
            }
        }

        public void LogSource(IDiagnosticLogger logger)
        {
            logger.LoadedFluentMappingsFromSource(this);
        }

        public string GetIdentifier()
        {
            return _assembly.GetName().FullName;
        }
    }
}
