/*
 * Stores CLEventUserJoin records and plugs an event-join-specific filter parser into the base
 * query methods. Batch saves route each record by its IsDeleted flag: live records go through the
 * base add/update split, and deleted ones are removed individually. It also fetches an event's
 * most recently updated join and marks a join as signed in with a partial update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Driver;
using SignIn.Entity;

namespace SignIn.DataAccess.Mongodb
{
public class EventJoinDataAccess : AbstractMongodbDao<SignIn.Entity.CLEventUserJoin>, SignIn.DataAccess.Interface.IEventJoinDataAccess
{
    protected override FilterParserCreator<SignIn.Entity.CLEventUserJoin> ParserCreator
    {
        get
        {
            return ()=>new SignIn.DataAccess.FilterParsers.Linq.EventJoinFilter2LinqParser(true);
        }
    }

    public override int AddOrUpdateBatch(IList<CLEventUserJoin> entities)
    {
        this.ShowProgress(0, "正在保存数据到本地...");
        // Progress goes 0, 0, then 100. The result adds the base batch count to the number of
        // records passed for deletion.
        var joinsWaitForAddOrUpdate = entities.Where(t => t.IsDeleted == false).ToList();
         var count = base.AddOrUpdateBatch(joinsWaitForAddOrUpdate);

        this.ShowProgress(0, "正在删除旧数据...");
        var joinsWaitForDelete = entities.Where(t => t.IsDeleted).ToList();
        var deleteCount = this.BatchDelete(joinsWaitForDelete);
        this.ShowProgress(100, "");
        return deleteCount + count;
    }

    /// <summary>
    /// Deletes each join separately through Delete(T) and returns the input count.
    /// </summary>
    public int BatchDelete(IList<CLEventUserJoin> joins)
    {
        foreach (var j in joins)
        {
            this.Delete(j);
        }
        return joins.Count;
    }

    public SignIn.Entity.CLEventUserJoin GetLastUpdateEventJoin(long eventId)
    {
        var q = Builders<SignIn.Entity.CLEventUserJoin>.Filter.Eq(t => t.EventId, eventId);
        // Sorts the event's joins by UpdateTime, newest first, and keeps one. The method returns
        // null when the event has none.
        var data = this.MongoRepository.Collection.Find(q).Sort(Builders<SignIn.Entity.CLEventUserJoin>.Sort.Descending("UpdateTime")).Limit(1).ToList();
        if (data.Any())
        {
            return data[0];
        }
        return null;
    }

    public void DoSignInJoin(SignIn.Entity.CLEventUserJoin join)
    {
        join.IsSignIn = true;
        // DateTime.Now is local time, and the same value is set on the passed object and sent to
        // the database.
        join.SignInTime = DateTime.Now;

        var doc = new BsonDocument(new Dictionary<string, object> { { "IsSignIn",true},{"SignInTime",join.SignInTime}});

        var update = new BsonDocument
                       {
                           { "$set",doc}
                       };
        // The $set touches only IsSignIn and SignInTime on the document whose _id equals
        // join.LocalId, leaving its other stored fields unchanged.
        var selectQuery= Builders<SignIn.Entity.CLEventUserJoin>.Filter.Eq("_id", BsonValue.Create(join.LocalId));
        this.MongoRepository.Collection.UpdateOne(selectQuery, update);
    }
}
}
