/*
 * Loads everything about one session's task into a single object in the constructor: the task, two
 * field records, the session materials, the per-kind detail lists and an optional condition. Its
 * properties then give identifiers derived from the session, task and field records. IsInteresting
 * reports whether any detail list has entries. The GetSessionMaterial overloads link a detail row
 * to its material using the Materials list loaded at construction, so changes made to the store
 * later are not seen.
 */
using System;
using System.Linq;
using Mitevex.Core;
using Mitevex.Core.DataModel;
using System.Collections.Generic;

namespace CalraTro
{
    public class MitevexTask
    {
        private FieldDetail _field;
        private FieldDetail _grownCrop;

        public MitevexTask(Session session)
        {
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            Session = session;

            Task = session.GetTask();

            // The same field id is looked up twice, with year 0 and with the task's crop year. The
            // two results back CfFieldId and CfGrownCropId.
            _field = FieldDetail.GetByIdAndYear(Task.tsk_fld_id, 0);
            _grownCrop = FieldDetail.GetByIdAndYear(Task.tsk_fld_id, Task.tsk_crop_year);

            Materials = SessionMaterial.GetBySessionID(session.ssn_id);

            Seeds = Session.GetSeeds(session.ssn_id);
            Fertilizers = Session.GetFertilizers(session.ssn_id);
            Pesticides = Session.GetPesticides(session.ssn_id);
            Implements = Session.GetImplements(session.ssn_id);
            Assets = Session.GetAssets(session.ssn_id);
            Operators = Session.GetOperators(session.ssn_id);

            var condition = session.GetCondition();
            // Condition stays null when the session has none, so callers must check it before use.
            if (condition != null)
            {
                Condition = new MitevexCondition(condition);
            }
        }

        public Session Session { get; set; }
        public SessionTask Task { get; set; }
        public MitevexCondition Condition { get; set; }

        public List<SessionMaterial> Materials { get; set; }

        public List<SeedDetail> Seeds { get; set; }
        public List<SoilPlacementActualLight> Fertilizers { get; set; }
        public List<PesticideApplication> Pesticides { get; set; }
        public List<SessionImplement> Implements { get; set; }
        public List<SessionAsset> Assets { get; set; }
        public List<SessionOperator> Operators { get; set; }

        public string RowId { get { return Session.sys_row_id.ToString(); } }
        public byte[] RowVersion { get { return Session.sys_row_version; } }
        public long? CfFieldId
        {
            // Returns null when the field lookup found no record, as well as when the record's own
            // id is null.
            get { return _field == null ? null : _field.fld_cf_fld_id; }
        }
        public long? CfGrownCropId
        {
            get { return _grownCrop == null ? null : _grownCrop.fld_cf_fld_id; }
        }
        public string CfTaskGuid { get { return Session.ssn_session_id.ToString(); } }
        public string Name { get { return Task.tsk_name; } }

        public bool IsInteresting()
        {
            // Materials and Condition are not checked, so a session that has only materials is not
            // interesting.
            return Seeds.Any() ||
                Fertilizers.Any() ||
                Pesticides.Any() ||
                Implements.Any() ||
                Assets.Any() ||
                Operators.Any();
        }

        public SessionMaterial GetSessionMaterial(PesticideApplication pesticideApplication)
        {
            // A pesticide row without a material id gets null instead of a lookup.
            if (!pesticideApplication.pta_snm_id.HasValue)
            {
                return null;
            }

            // Returns the first match if ids repeat, or null when no loaded material has the id.
            return Materials.FirstOrDefault(o => o.snm_id == pesticideApplication.pta_snm_id.Value);
        }

        public SessionMaterial GetSessionMaterial(SoilPlacementActualLight fertilizer)
        {
            if (!fertilizer.spa_snm_id.HasValue)
            {
                return null;
            }

            return Materials.FirstOrDefault(o => o.snm_id == fertilizer.spa_snm_id.Value);
        }

        public SessionMaterial GetSessionMaterial(SeedDetail seedDetail)
        {
            if (!seedDetail.sed_snm_id.HasValue)
            {
                return null;
            }

            return Materials.FirstOrDefault(o => o.snm_id == seedDetail.sed_snm_id.Value);
        }
    }
}
