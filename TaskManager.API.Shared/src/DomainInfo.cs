/*
 * Holds a process-wide URL setting and builds IDS objects from either one id or a list of ids, so
 * callers can send ids in one shape.
 */
using System.Collections.Generic;
using TaskManager.API.Shared.DTO;

namespace TaskManager.API.Shared
{
    public static class DomainInfo
    {
        /// <summary>
        /// Static, so one value is shared by all callers; it stays null until something assigns it.
        /// </summary>
        public static string URL { get; set; }

        public static IDS GetJson(List<int> ints)
        {
            return new IDS { Ids = ints };
        }

        public static IDS GetJsonList(int id)
        {
            return new IDS { Ids = new List<int> { id } };
        }

        public static IDS GetJsonList(List<int> ids)
        {
            return new IDS { Ids = ids };
        }
    }
}
