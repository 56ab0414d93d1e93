namespace ServerModel
{
    /// <summary>
    /// A study held in image archive storage; every field is fixed once stored.
    /// </summary>
    public class PacsScpStudy
    {
        /// <summary>
        /// 自定义名字，不可修改
        /// </summary>
        public string directory_name { get; set; }

        /// <summary>
        /// 图像数量,不可更改
        /// </summary>
        public int instance_count { get; set; }
        /// <summary>
        /// 存储到PACS时间，不可更改
        /// </summary>
        public string received_time { get; set; }
        /// <summary>
        /// 存储到PACS年月，不可更改
        /// </summary>
        public string year_month { get; set; }
        /// <summary>
        /// 目录大小，不可改变
        /// </summary>
        public string size { get; set; }
    }

    /// <summary>
    /// One stored image; name is the id used by the web access interface.
    /// </summary>
    public class PacsScpInstance
    {
        /// <summary>
        ///影像Id，作为web access 接口中的id
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 影像大小
        /// </summary>
        public string size { get; set; }
    }
}
