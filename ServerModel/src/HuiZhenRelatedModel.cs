/*
 * Two response shapes share the same status and message fields; one carries a list of HuiZhen
 * records and the other a single HuiZhen record.
 */
using System.Collections.Generic;

namespace ServerModel
{
    public class HuiZhenListResponse
    {
        public int status { get; set; }
        public string message { get; set; }
        public List<HuiZhen> result { get; set; }
    }
    public class HuiZhenResponse
    {
        public int status { get; set; }
        public string message { get; set; }
        public HuiZhen result { get; set; }
    }
}
