/*
 * Keeps a fixed list of product object IDs and returns the product objects from a given file
 * reader that match those IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgLeader.VersaComponent;

namespace Brimeto.Ag.FarmModel.AgLeader {
    internal static class PredefinedObjects {
        /// <summary>
        /// Built once by the static constructor and never changed; its order sets the order of
        /// GetProducts results.
        /// </summary>
        private static readonly IEnumerable<Guid> _productIds;

        static PredefinedObjects() {
            _productIds = new List<Guid>() {
                new Guid("f676ae34-a9ad-4152-97ef-dcf020b7e170"),
                new Guid("969e9cd7-e030-404e-a561-fc09b62420b6"),
                new Guid("4bb26b44-c974-4d66-af47-513e48c1e00b"),
                new Guid("45976aaf-b4f9-45f5-af78-977bdb5c4b44"),
                new Guid("7033d1b7-0ac2-4795-be17-7f10461a2625"),
                new Guid("85164f6a-f29d-49b3-9ac4-1281c64463ae"),
                new Guid("450431e1-db52-4003-9794-7af472091dc3"),
                new Guid("27e9f687-01c5-4715-8f35-62525db367ce"),
                new Guid("0c8f0a3a-b179-4900-85cb-9e8bcbfe73d9"),
                new Guid("c0b9db18-b9a1-41ce-bd10-ea8bdc8a759b"),
                new Guid("0d33ae08-843a-49b7-a1a9-46cc13145fb1"),
                new Guid("a373606f-9ecd-4bdd-988e-b262f7c720ef"),
                new Guid("c75e57a3-ad7c-46fc-bffa-f143baa0ecb7"),
                new Guid("647e24ed-c849-4fa8-8a90-5400b8ccfb49"),
                new Guid("4b480428-01e3-4dc3-8c25-644a85201cb0"),
                new Guid("b46a9dad-b008-4fcc-8f0e-a9afeedef7cb"),
                new Guid("5995794c-5aa5-4707-957e-b7e2c9c2e106"),
                new Guid("83a01984-041e-4a7d-84e2-cbbfa668d449"),
                new Guid("6c66a279-8cfd-4f33-9cec-45bcdb087e56"),
                new Guid("84db4b29-1d36-4da6-b2e5-f0339526fc0d"),
                new Guid("aa1158e4-242d-497d-addf-891c78b9a2f0"),
                new Guid("20f4a05e-2130-4948-9474-4491a5522b23"),
                new Guid("d9f77b58-1103-4e18-8f33-8f83d3a754d7"),
                new Guid("0c0b3811-e728-45ff-8fd9-9fec85a831e3"),
                new Guid("4e5ab2d0-babf-4656-981c-b4bcc795e5c2"),
                new Guid("71d30013-adee-447d-a8e3-520a4ed1a428"),
                new Guid("1f2a43f1-cdf2-480a-aab1-c9ecb1fc787c"),
                new Guid("3c3ee268-6e17-4516-b758-aa7f02eafa42"),
                new Guid("01e66ba0-2505-41b4-9a6b-1630c791ded2"),
                new Guid("c6a5fdab-6260-4d17-b1cf-f74181da54c8"),
            };
        }

        /// <summary>
        /// The query is deferred, so FindObject runs again each time the result is enumerated. IDs
        /// the reader does not resolve are left out, and the result can be empty.
        /// </summary>
        public static IEnumerable<AgLVObjMgmtProduct> GetProducts(AgLVFileReader fileReader) {
            return (from id in _productIds
                    select new { id, obj = (AgLVObjMgmtProduct)fileReader.FindObject(id) })
                    .Where(b => b.obj != null)
                    .Select(b => b.obj);
        }
    }
}
