namespace CalraTro.Models
{
    public class ColumnInfo
    {
        public int cid { get; set; }
        public string name { get; set; }
        //SQL data type, excluding modifiers such as NOT NULL etc
        public string type { get; set; }
        /// <summary>
        /// 1 when the column is declared NOT NULL, otherwise 0.
        /// </summary>
        public int notnull { get; set; }
        public string dflt_value { get; set; }
        //Whether this column is a primary key or not
        public int pk { get; set; }
    }
}
