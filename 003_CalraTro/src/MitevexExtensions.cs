/*
 * Helper extensions for number text, row-version checks and session lookups.
 * GetCultureInVariantString turns user-entered numbers into invariant text and relies on
 * ToTrimmedString to drop trailing zeros. The session helpers each run a fresh database lookup by
 * id.
 */
using System;
using System.Globalization;
using Mitevex.Core.DataModel;
using CalraTro.Models;

namespace CalraTro
{
    public static class MitevexExtensions
    {
        internal static string ToTrimmedString(this String target)
        {
            string result = target;

            // Trimming happens only when a dot is present: "12.500" becomes "12.5" and "3.0"
            // becomes "3", while "100" stays as it is.
            if (result.Contains("."))
            {
                result = result.TrimEnd('0');
                if (result.EndsWith("."))
                {
                    result = result.TrimEnd('.');
                }
            }

            return result;
        }

        internal static String GetCultureInVariantString(this String fromUser, Boolean returnNull)
        {
            decimal d;
            String result;

            // Parses with the user's culture, then writes invariant text: in a culture using a
            // decimal comma, "1,50" gives "1.50" and then "1.5".
            if (decimal.TryParse(fromUser, NumberStyles.Any, CultureInfo.CurrentCulture, out d))
            {
                result = d.ToString(CultureInfo.InvariantCulture);
            }
            else if (returnNull)
            {
                result = null;
            }
            else
            {
                // Input that cannot be parsed becomes "0" when returnNull is false.
                result = 0m.ToString();
            }

            if (!String.IsNullOrEmpty(result))
            {
                return result.ToTrimmedString();
            }
            
            if (returnNull)
            {
                return null;
            }

            return String.Empty;
        }

        public static Boolean IsNewOrModified(this IDataModel model, Byte[] lastRowVersion)
        {
            // The == operator on byte arrays compares references, so this is true only when
            // MaxRowVersion returns the model's own array instance.
            return SysRowUtility.MaxRowVersion(model.sys_row_version, lastRowVersion) == model.sys_row_version;
        }

        public static SessionTask GetTask(this Session session)
        {
            if (session != null)
            {
                return new SessionTask().Get(session.ssn_tsk_id) as SessionTask;
            }

            return null;
        }

        public static SessionCondition GetCondition(this Session session)
        {
            if (session != null)
            {
                return new SessionCondition().GetBySessionID(session.ssn_id) as SessionCondition;
            }
            
            return null;
        }

        public static Boolean IsSoilSampleTask(this FieldGeoFeature fieldGeoFeature)
        {
            return fieldGeoFeature.fgf_fgt_id == 1 || fieldGeoFeature.fgf_fgt_id == 2;
        }
    }
}
