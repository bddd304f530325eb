/*
 * MongoDB implementation of the NoSQL client. It finds documents with a JSON filter or inserts one
 * JSON document, and returns the results as canonical extended JSON text. Each call creates a new
 * MongoClient from the stored connection string.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MongoDB.Bson;
using MongoDB.Bson.IO;
using MongoDB.Driver;

namespace CrmIntegration
{
    class MongoDatabaseClient : NoSqlDatabaseClient
    {
        public MongoDatabaseClient(string connectionString)
            : base()
        {
            ConnectionString = connectionString;
        }

        protected override async Task<string> FilterToJson(string command, string database, string collection, CancellationToken token)
        {
            IMongoDatabase mongoDatabase = new MongoClient(ConnectionString).GetDatabase(database);
            IMongoCollection<BsonDocument> mongoCollection = mongoDatabase.GetCollection<BsonDocument>(collection);
            // The driver's implicit conversion turns the JSON text into a filter. All matches are
            // loaded into memory and returned as one JSON array.
            var filterDefinition = (FilterDefinition<BsonDocument>)command;
            IAsyncCursor<BsonDocument> cursor = await mongoCollection.FindAsync(filterDefinition, null, token);

            try
            {
                List<BsonDocument> bsonDocuments = await cursor.ToListAsync(token);
                return bsonDocuments.ToJson(new JsonWriterSettings() { OutputMode = JsonOutputMode.CanonicalExtendedJson });
            }
            finally
            {
                cursor?.Dispose();
            }
        }

        protected override async Task<string> InsertJsonObject(string insertData, string database, string collection, CancellationToken token)
        {
            IMongoDatabase mongoDatabase = new MongoClient(ConnectionString).GetDatabase(database);
            IMongoCollection<BsonDocument> mongoCollection = mongoDatabase.GetCollection<BsonDocument>(collection);
            BsonDocument jsonObject = BsonDocument.Parse(insertData);
            // BsonDocument.Parse throws on invalid JSON before anything is sent. The document is
            // serialized after the insert, so an _id that the driver adds appears in the result.
            await mongoCollection.InsertOneAsync(jsonObject, null, token);

            return jsonObject.ToJson(new JsonWriterSettings() { OutputMode = JsonOutputMode.CanonicalExtendedJson });
        }
    }
}
