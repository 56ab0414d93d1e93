using ServerModel;
using System.Collections.Generic;

namespace CacheData
{
    /// <summary>
    /// One instance per AppDomain; all readers and writers share these lists.
    /// </summary>
    public static class CacheImage
    {
        public static List<PacsScpStudy> PacsScpStudies=new List<PacsScpStudy>();
        public static List<PrintStationStudy> PrintStationStudies = new List<PrintStationStudy>();       
    }
}
