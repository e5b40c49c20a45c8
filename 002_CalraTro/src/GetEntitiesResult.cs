/*
 * Holds the results of remote entity calls. A fetch keeps its item list, a row version and a type
 * name. Add, update and delete keep a success flag worked out from the HTTP status, and add and
 * update also keep what the call returned. All values are set only inside the constructors,
 * because every setter is private.
 */
using System;
using System.Net;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

using Mitevex.Core.DataModel;

namespace CalraTro
{
    public class GetEntitiesResult<T> where T : IDataModel
    {
        public GetEntitiesResult(List<T> items, byte[] sysRowVersion, string typeName)
        {
            Items = items;
            SysRowVersion = sysRowVersion;
            TypeName = typeName;
        }

        /// <summary>
        /// When no row version is given, SysRowVersion becomes a new eight-byte array of zeros, so
        /// it is not null.
        /// </summary>
        public GetEntitiesResult(List<T> items, string typeName)
        {
            this.Items = items;
            SysRowVersion = new Byte[8];
            TypeName = typeName;
        }

        public List<T> Items { get; private set; }

        public byte[] SysRowVersion { get; private set; }

        public int? FarmId { get; private set; }

        public string TypeName { get; private set; }
    }

    public class AddEntityResult<T>
    {
        public AddEntityResult(T item, HttpStatusCode status)
        {
            Item = item;
            // Only 201 Created or 200 OK count as success here, so 204 No Content marks an add as
            // failed even though it counts as success for a delete.
            IsSuccesStatusCode = status == HttpStatusCode.Created || status == HttpStatusCode.OK;
        }

        /// <summary>
        /// This constructor is for responses without a body, so Item stays at default(T).
        /// </summary>
        public AddEntityResult(HttpStatusCode status)
        {
            IsSuccesStatusCode = status == HttpStatusCode.Created || status == HttpStatusCode.OK;
        }

        public T Item { get; private set; }

        public bool IsSuccesStatusCode { get; private set; }
    }

    public class UpdateEntityResult
    {
        public UpdateEntityResult(Guid sysRowId, byte[] sysRowVersion, HttpStatusCode status)
        {
            SysRowId = sysRowId;
            SysRowVersion = sysRowVersion;
            // Only 2xx statuses count as success; 409 Conflict, server errors and every other
            // status report failure.
            IsSuccesStatusCode = (int)status >= 200 && (int)status <= 299;
        }

        public Guid SysRowId { get; private set; }

        public byte[] SysRowVersion { get; private set; }

        public bool IsSuccesStatusCode { get; private set; }
    }

    public class DeleteEntityResult
    {
        public DeleteEntityResult(HttpStatusCode status)
        {
            // Delete succeeds on 200 OK, 201 Created or 204 No Content; any other status is a failure.
            IsSuccesStatusCode = status == HttpStatusCode.Created || status == HttpStatusCode.OK || status == HttpStatusCode.NoContent;
        }

        public bool IsSuccesStatusCode { get; private set; }
    }
}
