namespace ServerModel
{
    /// <summary>
    /// A study held at the print station; only name may be edited, the other fields are fixed once
    /// received.
    /// </summary>
    public class PrintStationStudy
    {
        /// <summary>
        /// 自定义名字，可修改
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 目录大小,不可更改
        /// </summary>
        public string size { get; set; }

        /// <summary>
        /// 到达PACS时间，不可更改
        /// </summary>
        public string received_time { get; set; }

        public string year_month { get; set; }
    }
}
