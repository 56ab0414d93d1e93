namespace ServerModel
{
    /// <summary>
    /// All fields are strings, including age, counts and times, so nothing here checks their format
    /// or range. create_year_month is not kept in step with create_time, and unset fields stay
    /// null.
    /// </summary>
    public class HuiZhen
    {
        /// <summary>
        /// ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 病人姓名
        /// </summary>
        public string patient_name { get; set; }
        /// <summary>
        /// 病人性别
        /// </summary>
        public string patient_sex { get; set; }
        /// <summary>
        /// 病人年龄
        /// </summary>
        public string patient_age { get; set; }

        /// <summary>
        /// 医生ID
        /// </summary>
        public string doctor_id { get; set; }
        /// <summary>
        /// 医生姓名
        /// </summary>
        public string doctor { get; set; }

        /// <summary>
        /// 医院ID
        /// </summary>
        public string hospital_id { get; set; }
        /// <summary>
        /// 医院名称
        /// </summary>
        public string hospital { get; set; }
        /// <summary>
        /// 参与医生
        /// </summary>
        public string some_joined_doctor { get; set; }

        /// <summary>
        /// 病例诊断
        /// </summary>
        public string illness { get; set; }
        /// <summary>
        /// 医生诊断
        /// </summary>
        public string diagnose { get; set; }

        /// <summary>
        /// 发起病例的时间
        /// </summary>
        public string create_time { get; set; }
        /// <summary>
        /// 发起病例的年月
        /// </summary>
        public string create_year_month { get; set; }

        /// <summary>
        /// 病例更新时间
        /// </summary>
        public string update_time { get; set; }
        /// <summary>
        /// 收藏数目
        /// </summary>
        public string favour_count { get; set; }

        /// <summary>
        /// 图片的URL前缀
        /// </summary>
        public string picture_url_prefix { get; set; }
        /// <summary>
        /// Any string is accepted; this class defines no fixed set of status values.
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// Like status, this is free text with no values fixed here.
        /// </summary>
        public string flag { get; set; }

        /// <summary>
        /// 医生辅检
        /// </summary>
        public string auxiliary_examine { get; set; }
        /// <summary>
        /// 医生治疗
        /// </summary>
        public string treat { get; set; }
        /// <summary>
        /// 医生随访
        /// </summary>
        public string follow_up { get; set; }
        /// <summary>
        /// A plain string with no format check, set separately from picture_url_prefix.
        /// </summary>
        public string study_instance_uid { get; set; }
    }
}
