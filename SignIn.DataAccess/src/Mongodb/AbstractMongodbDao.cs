/*
 * Provides the shared MongoDB data access for one entity type T, which each concrete DAO in this
 * folder inherits. The constructor creates a repository for reads and writes and a repository
 * manager for indexes. It then scans T's properties for MongoIndexed attributes and ensures those
 * indexes once per entity type per process. The query, count, paging, update and delete methods
 * turn FilterCondition lists into a LINQ predicate, using the parser that ParserCreator supplies,
 * and run that predicate against the collection. The single-filter overloads wrap their filter in
 * a one-item list and delegate to the list versions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MongoDB.Driver;
using MongoDB.Driver.Linq;

namespace SignIn.DataAccess.Mongodb
{
public abstract class AbstractMongodbDao<T> :
    SignIn.DataAccess.Interface.IDataAccess<T>,
    SignIn.DataAccess.Interface.IDataAccess where T : SignIn.Entity.EntityObjectBase, new()
{
    /// <summary>
    /// Both repositories must exist before BuildIndexs runs, because index creation goes through
    /// MongoRepositoryManager. BuildMongoIndexedAttribute is virtual, so an override of it runs
    /// here, before the derived class's constructor body.
    /// </summary>
    protected AbstractMongodbDao()
    {
        this.MongoRepositoryManager = new SignIn.MongoDb.RepositoryManager.MongoRepositoryManager<T>();
        this.MongoRepository = new SignIn.MongoDb.Repository.MongoRepository<T>();
        this.BuildIndexs();
    }

    /// <summary>
    /// Calls the application-wide reporter only when one is set, and logs anything it throws
    /// instead of passing it on, so a failing reporter cannot abort the save or delete that is
    /// reporting progress.
    /// </summary>
    protected virtual void ShowProgress(int progress, string msg = "")
    {
        try
        {
            if (SignIn.Framework.ApplicationFramework.ProgressReporter != null)
            {
                SignIn.Framework.ApplicationFramework.ProgressReporter(progress, msg, true);
            }
        }
        catch (Exception e)
        {
            SignIn.Common.Logger.Error<T>(e);
        }

    }

    /// <summary>
    /// A static field in a generic class exists once per closed type T, so each of these
    /// dictionaries only ever holds the key typeof(T). The entry records which indexes were already
    /// handled, so later DAO instances skip the scan.
    /// </summary>
    private static readonly IDictionary<Type,
        IList<SignIn.Common.Attributes.MongoIndexedAttribute>> Indexs = new Dictionary<Type, IList<SignIn.Common.Attributes.MongoIndexedAttribute>>();
    protected void BuildIndexs()
    {
        // The lock makes concurrent constructors of the same DAO type perform the check-then-add
        // as one step, so the key cannot be added twice.
        lock (AbstractMongodbDao<T>.Indexs)
        {
            if (!AbstractMongodbDao<T>.Indexs.ContainsKey(this.CurrentEntityType))
            {
                AbstractMongodbDao<T>.Indexs.Add(this.CurrentEntityType, new List<SignIn.Common.Attributes.MongoIndexedAttribute>());
                // Each entry's Key is used as the index name, and its Value's attributes are read.
                var propertyNames = SignIn.Common.Extensions.CLRExtension.GetPublicCanReadWritePropertys(this.CurrentEntityType);
                foreach (var propertyName in propertyNames)
                {
                    var attrs = propertyName.Value.GetCustomAttributes(typeof(SignIn.Common.Attributes.MongoIndexedAttribute),
                        false);
                    if (attrs.Length > 0)
                    {
                        // Only the first MongoIndexed attribute on a property is used; its
                        // Descending, Unique and Sparse flags are copied into the index that gets
                        // ensured.
                        var  info =(SignIn.Common.Attributes.MongoIndexedAttribute) attrs[0];
                        SignIn.Common.Attributes.MongoIndexedAttribute attr = this.BuildMongoIndexedAttribute(propertyName.Key,
                                                               info.Descending,info.Unique,info.Sparse);
                        AbstractMongodbDao<T>.Indexs[this.CurrentEntityType].Add(attr);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ensures the index one [MongoIndexed] property declares; subclasses add composite indexes.
    /// </summary>
    protected virtual SignIn.Common.Attributes.MongoIndexedAttribute BuildMongoIndexedAttribute(string key, bool descending, bool unique, bool sparse)
    {
        SignIn.Common.Attributes.MongoIndexedAttribute attr = new SignIn.Common.Attributes.MongoIndexedAttribute(key,
                                               descending,unique,sparse);

        // The index is looked up by the attribute's Name, and EnsureIndex is called only when no
        // index with that name exists yet.
        if (!this.MongoRepositoryManager.IndexExists(attr.Name))
        {
            this.MongoRepositoryManager.EnsureIndex(attr.Name, attr.Descending, attr.Unique, attr.Sparse);
        }
        return attr;
    }

    protected virtual SignIn.MongoDb.Repository.MongoRepository<T> MongoRepository { get; private set; }
    protected virtual SignIn.MongoDb.RepositoryManager.MongoRepositoryManager<T> MongoRepositoryManager { get; private set; }

    public Type CurrentEntityType
    {
        get
        {
            return typeof(T);
        }
    }

    public virtual void Clear()
    {
        this.MongoRepository.DeleteAll();
    }

    /// <summary>
    /// A LocalId of zero or below marks an entity that is not stored yet. For example, LocalId 0
    /// goes to Add, while LocalId 5 goes to Update.
    /// </summary>
    public virtual void AddOrUpdate(T entity)
    {
        if (entity.LocalId <= 0)
        {
            this.MongoRepository.Add(entity);
        }
        else
        {
         
            this.MongoRepository.Update(entity);
        }

    }

    public virtual int AddOrUpdateBatch(IList<T> entities)
    {
        // Splits on the same LocalId rule as AddOrUpdate, sends all updates in one call and then
        // all adds in one call, and skips a call whose list is empty.
        List<T> entitiesWaitForUpdate = entities.Where(t => t.LocalId > 0).ToList();
        List<T> entitiesWaitForAdd = entities.Where(t => t.LocalId <= 0).ToList();
        if (entitiesWaitForUpdate.Any())
        {
            this.MongoRepository.Update(entitiesWaitForUpdate);
        }
        if (entitiesWaitForAdd.Any())
        {
            this.MongoRepository.Add(entitiesWaitForAdd);
        }
        // Returns the size of the input, not a count confirmed by the database; an empty list
        // makes no calls and returns 0.
        return entities.Count;
    }

    public virtual bool Delete(T entity)
    {
        this.MongoRepository.Delete(entity);
        return true;
    }

    public virtual bool Delete(long id)
    {
        // Looks the entity up by LocalId and removes it through the virtual Delete(T), so subclass
        // overrides apply. It returns false when no document matches.
        T t = this.GetModelById(id);
        if (t != null)
        {
            this.Delete(t);
            return true;
        }
        return false;
    }

    public virtual T GetModelById(long id)
    {
        // The filter names the LocalId property as a string, so renaming that property breaks this
        // lookup without a compile error.
        var filter = SignIn.Common.Filters.FilterCondition.CreateFilterCondition("LocalId",
            id);
        return this.GetFirstByFilter(filter);
    }

    public virtual long GetListCountByFilter(SignIn.Common.Filters.FilterCondition filter)
    {
        // A null filter becomes DefaultEmptyCondition; the count, paging, first and get-all
        // overloads do the same.
        if (filter == null)
        {
            filter = SignIn.Common.Filters.FilterCondition.DefaultEmptyCondition;
        }
        return this.GetListCountByFilters(new List<SignIn.Common.Filters.FilterCondition> { filter });
    }



    public virtual long GetListCountByFilters(IList<SignIn.Common.Filters.FilterCondition> filters)
    {
        SignIn.DataAccess.FilterParsers.Linq.Filter2LinqParser<T> parser = ParserCreator();
        Expression expression = parser.Parse(filters);
        // The cast uses 'as', so the parser must return an Expression<Func<T, bool>>; any other
        // result becomes null here.
        Expression<Func<T, bool>> filterExpression = expression as Expression<Func<T, bool>>;

        return this.MongoRepository.Collection.AsQueryable().Count(filterExpression);
    }

    /// <summary>
    /// A factory rather than a shared instance, so each query gets a fresh parser. Subclasses
    /// override it to supply an entity-specific parser, as EventJoinDataAccess does.
    /// </summary>
    protected virtual FilterParserCreator<T> ParserCreator
    {
        get
        {
            return () => new SignIn.DataAccess.FilterParsers.Linq.Filter2LinqParser<T>(true);
        }
    }

    public virtual SignIn.Common.PagerDto<T> GetPagerByFilter(SignIn.Common.Filters.FilterCondition filter, int pageIndex,
        int pageSize)
    {
        if (filter == null)
        {
            filter = SignIn.Common.Filters.FilterCondition.DefaultEmptyCondition;
        }
        return this.GetPagerByFilters(new List<SignIn.Common.Filters.FilterCondition> { filter }, pageIndex, pageSize);
    }

    public virtual SignIn.Common.PagerDto<T> GetPagerByFilters(IList<SignIn.Common.Filters.FilterCondition> filters,
        int pageIndex, int pageSize)
    {
        SignIn.DataAccess.FilterParsers.Linq.Filter2LinqParser<T> parser = ParserCreator();
        Expression expression = parser.Parse(filters);
        Expression<Func<T, bool>> filterExpression = expression as Expression<Func<T, bool>>;
        var query = this.MongoRepository.Collection.AsQueryable().Where(filterExpression);

        // pageIndex counts from 1. For example, pageIndex 3 with pageSize 20 skips 40 documents
        // and takes the next 20.
        var list = query.Skip((pageIndex - 1) * pageSize).Take(pageSize)
          .ToList();
        // The same filtered query runs a second time without Skip/Take, so count is the total
        // number of matches across all pages.
        var count = query.Count();
        return new SignIn.Common.PagerDto<T>(list, pageIndex, pageSize, count);
    }

    public virtual T GetFirstByFilter(SignIn.Common.Filters.FilterCondition filter)
    {
        if (filter == null)
        {
            filter = SignIn.Common.Filters.FilterCondition.DefaultEmptyCondition;
        }
        return this.GetFirstByFilters(new List<SignIn.Common.Filters.FilterCondition> { filter });
    }

    public virtual T GetFirstByFilters(IList<SignIn.Common.Filters.FilterCondition> filters)
    {
        SignIn.DataAccess.FilterParsers.Linq.Filter2LinqParser<T> parser = ParserCreator();
        Expression expression = parser.Parse(filters);
        Expression<Func<T, bool>> filterExpression = expression as Expression<Func<T, bool>>;
        // Returns null when nothing matches, since T is a class.
        return this.MongoRepository.Collection.AsQueryable().FirstOrDefault(filterExpression);
    }

    public virtual int DeleteByFilter(SignIn.Common.Filters.FilterCondition filter)
    {
        // A null filter deletes nothing and returns 0, unlike the read overloads, which widen null
        // to the empty condition.
        if (filter == null)
        {
            return 0;
        }
        return this.DeleteByFilters(new List<SignIn.Common.Filters.FilterCondition> { filter });
    }

    public virtual int DeleteByFilters(IList<SignIn.Common.Filters.FilterCondition> filters)
    {
        SignIn.DataAccess.FilterParsers.Linq.Filter2LinqParser<T> parser = ParserCreator();
        Expression expression = parser.Parse(filters);
        Expression<Func<T, bool>> filterExpression = expression as Expression<Func<T, bool>>;
        this.MongoRepository.Delete(filterExpression);

        return 1;
    }

    public virtual int UpdateByFilters(IList<SignIn.Common.Filters.FilterCondition> filters, Action<T> update)
    {
        // Loads every matching document into memory, applies the update delegate to each one, and
        // writes them all back with a single Update call.
        var datas = this.GetAllByFilters(filters);

        if (update != null)
        {
            foreach (var d in datas)
            {
                update(d);
            }
        }
        this.MongoRepository.Update(datas);
        // Returns the number of loaded documents. With a null delegate they are still written back
        // unchanged.
        return datas.Count;
    }

    public virtual int UpdateByFilter(SignIn.Common.Filters.FilterCondition filter, Action<T> update)
    {
        if (filter == null)
        {
            return 0;
        }
        return this.UpdateByFilters(new List<SignIn.Common.Filters.FilterCondition> { filter }, update);
    }

    public virtual IList<T> GetAllByFilters(IList<SignIn.Common.Filters.FilterCondition> filters)
    {
        SignIn.DataAccess.FilterParsers.Linq.Filter2LinqParser<T> parser = ParserCreator();
        Expression expression = parser.Parse(filters);
        Expression<Func<T, bool>> filterExpression = expression as Expression<Func<T, bool>>;
        // ToList runs the query at once, so the caller gets a materialized list.
        return this.MongoRepository.Collection.AsQueryable().Where(filterExpression).ToList();

    }

    public virtual IList<T> GetAllByFilter(SignIn.Common.Filters.FilterCondition filter)
    {
        if (filter == null)
        {
            filter = SignIn.Common.Filters.FilterCondition.DefaultEmptyCondition;
        }
        return this.GetAllByFilters(new List<SignIn.Common.Filters.FilterCondition> { filter });
    }
}
}
