/*
 * Pairs a farm id with a cmp_id value, both plain integers.
 */
namespace CalraTro.Models
{
    public class FarmAccess
    {
        public int frm_id { get; set; }

        public int cmp_id { get; set; }
    }
}
