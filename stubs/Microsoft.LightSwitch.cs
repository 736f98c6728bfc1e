// Stand-in for the Microsoft.LightSwitch server runtime, which no package registry serves:
// only the members that the application's files call, written from those callers. The runtime
// finds the application's [Export]ed parts through MEF and goes through them to load, add,
// change, delete and save entities (see ObjectContext.cs for the store).
namespace Microsoft.LightSwitch
{
    /// <summary>A data source's service: its entity sets and SaveChanges.</summary>
    public interface IDataService
    {
        void SaveChanges();
    }

    /// <summary>The data services that one unit of work goes through.</summary>
    public interface IDataWorkspace
    {
    }
}

// Namespaces that the application's files name in a using and take nothing from.
namespace Microsoft.LightSwitch.Extensions { }
namespace Microsoft.LightSwitch.Model { }
namespace Microsoft.LightSwitch.Runtime.DataTypes { }
namespace Microsoft.LightSwitch.Runtime.Shell { }
namespace Microsoft.LightSwitch.Security.Server { }
namespace Microsoft.LightSwitch.Server.Rest { }
namespace Microsoft.LightSwitch.Threading { }

namespace Microsoft.LightSwitch.Framework
{
    using System.Collections;
    using System.Collections.Generic;
    using Microsoft.LightSwitch.Internal;

    /// <summary>The base of an entity; its values live in its implementation object.</summary>
    public abstract class EntityObject
    {
        protected internal IEntityImplementation Implementation { get; internal set; }

        /// <summary>The values last read from or written to the store; null until the entity is stored.</summary>
        internal object[] StoredValues { get; set; }

        internal bool IsDeleted { get; private set; }

        public void Delete()
        {
            this.IsDeleted = true;
        }
    }

    /// <summary>An entity set of a data service.</summary>
    public sealed class EntitySet<T> : IEnumerable<T> where T : EntityObject, new()
    {
        private readonly IDataServiceImplementation implementation;
        private readonly string name;

        public EntitySet(IDataServiceImplementation implementation, string name)
        {
            this.implementation = implementation;
            this.name = name;
        }

        public T AddNew()
        {
            return this.implementation.AddNew<T>(this.name);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.implementation.GetEntities<T>(this.name).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}

namespace Microsoft.LightSwitch.Framework.Server
{
    /// <summary>The base of the application's default page.</summary>
    public class DefaultPageBase : System.Web.UI.Page
    {
    }
}

namespace Microsoft.LightSwitch.Internal
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Hosting;
    using Microsoft.LightSwitch.Framework;

    /// <summary>The object that holds an entity's values.</summary>
    public interface IEntityImplementation
    {
    }

    /// <summary>What a data service goes through to load, add and save its entities.</summary>
    public interface IDataServiceImplementation
    {
        IEnumerable<T> GetEntities<T>(string entitySetName) where T : EntityObject, new();

        T AddNew<T>(string entitySetName) where T : EntityObject, new();

        void SaveChanges();
    }

    public interface IDataServiceFactory
    {
        IDataService CreateDataService(Type dataServiceType);

        IDataServiceImplementation CreateDataServiceImplementation<TDataService>(TDataService dataService);
    }

    public interface ITypeMappingProvider
    {
        Type GetImplementationType(Type definitionType);
    }

    /// <summary>Finds the application's [Export]ed parts through MEF.</summary>
    public static class RuntimeComposition
    {
        private static readonly CompositionContainer container =
            new CompositionContainer(new AssemblyCatalog(typeof(RuntimeComposition).Assembly), true);

        public static T GetExport<T>()
        {
            return container.GetExportedValue<T>();
        }
    }
}

namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data.Common;
    using System.Linq;
    using System.Reflection;
    using System.Web;
    using Microsoft.LightSwitch.Framework;
    using Microsoft.LightSwitch.Internal;
    using Newtonsoft.Json;

    /// <summary>The base of an entity's implementation object; the table's columns are its own properties.</summary>
    public abstract class TableEntity<T> : IEntityImplementation
    {
    }

    /// <summary>Creates the data services and their implementations.</summary>
    public abstract class DataServiceFactory : IDataServiceFactory
    {
        protected virtual IDataService CreateDataService(Type dataServiceType)
        {
            return null;
        }

        protected virtual IDataServiceImplementation CreateDataServiceImplementation<TDataService>(TDataService dataService)
        {
            return null;
        }

        IDataService IDataServiceFactory.CreateDataService(Type dataServiceType)
        {
            return this.CreateDataService(dataServiceType);
        }

        IDataServiceImplementation IDataServiceFactory.CreateDataServiceImplementation<TDataService>(TDataService dataService)
        {
            return this.CreateDataServiceImplementation(dataService);
        }
    }

    /// <summary>
    /// A data service's implementation: loads each entity set once from its object context,
    /// keeps track of the entities, and stores what was added, changed or deleted on SaveChanges.
    /// </summary>
    public abstract class DataServiceImplementation<T> : IDataServiceImplementation where T : ObjectContext
    {
        private readonly Dictionary<string, List<EntityObject>> sets = new Dictionary<string, List<EntityObject>>();
        private T context;

        protected DataServiceImplementation(IDataService dataService)
        {
        }

        private T Context
        {
            get { return this.context ?? (this.context = this.CreateObjectContext()); }
        }

        protected abstract T CreateObjectContext();

        protected abstract IEntityImplementation CreateEntityImplementation<TEntity>();

        protected virtual object CreateObject(Type type)
        {
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// Makes the entity connection string for the connection string named in the configuration;
        /// its providerName, when given and useConfiguredProvider is set, takes the place of providerName.
        /// </summary>
        protected string GetEntityConnectionString(string connectionStringName, string metadata, string providerName, bool useConfiguredProvider)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[connectionStringName];
            var builder = new DbConnectionStringBuilder();
            builder["metadata"] = metadata;
            builder["provider"] = useConfiguredProvider && !string.IsNullOrEmpty(settings.ProviderName) ? settings.ProviderName : providerName;
            builder["provider connection string"] = settings.ConnectionString;
            return builder.ConnectionString;
        }

        private List<EntityObject> Set<TEntity>(string name) where TEntity : EntityObject, new()
        {
            List<EntityObject> set;
            if (!this.sets.TryGetValue(name, out set))
            {
                Type type = RuntimeComposition.GetExport<ITypeMappingProvider>().GetImplementationType(typeof(TEntity));
                set = this.Context.Load(name, type, this.CreateObject)
                    .Select(values => (EntityObject)new TEntity { Implementation = (IEntityImplementation)values, StoredValues = ObjectContext.Values(values) })
                    .ToList();
                this.sets[name] = set;
            }
            return set;
        }

        public IEnumerable<TEntity> GetEntities<TEntity>(string entitySetName) where TEntity : EntityObject, new()
        {
            return this.Set<TEntity>(entitySetName).Where(entity => !entity.IsDeleted).Cast<TEntity>().ToList();
        }

        public TEntity AddNew<TEntity>(string entitySetName) where TEntity : EntityObject, new()
        {
            var entity = new TEntity { Implementation = this.CreateEntityImplementation<TEntity>() };
            this.Set<TEntity>(entitySetName).Add(entity);
            return entity;
        }

        public void SaveChanges()
        {
            foreach (KeyValuePair<string, List<EntityObject>> set in this.sets)
            {
                foreach (EntityObject entity in set.Value.ToList())
                {
                    if (entity.IsDeleted)
                    {
                        if (entity.StoredValues != null)
                        {
                            this.Context.Delete(set.Key, entity.Implementation);
                        }
                        set.Value.Remove(entity);
                        continue;
                    }
                    if (entity.StoredValues == null)
                    {
                        this.Context.Insert(set.Key, entity.Implementation);
                    }
                    else if (!entity.StoredValues.SequenceEqual(ObjectContext.Values(entity.Implementation)))
                    {
                        this.Context.Update(set.Key, entity.Implementation);
                    }
                    entity.StoredValues = ObjectContext.Values(entity.Implementation);
                }
            }
        }
    }

    /// <summary>
    /// A data source's HTTP data service: a GET of {service}.svc/{entity set} answers with
    /// the entity set's stored entities as JSON.
    /// </summary>
    public abstract class DataService<T> : IHttpHandler where T : ObjectContext
    {
        public bool IsReusable
        {
            get { return false; }
        }

        protected abstract IDataService GetDataService(IDataWorkspace dataWorkspace);

        public void ProcessRequest(HttpContext context)
        {
            IDataService service = this.GetDataService(RuntimeComposition.GetExport<IDataWorkspace>());
            PropertyInfo set = service.GetType().GetProperty(context.Request.PathInfo.Trim('/'));
            if (set == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(JsonConvert.SerializeObject(set.GetValue(service)));
        }
    }
}
