/*
 * Contract for building an Excel model from a list of elements of one class and a matching list of
 * column descriptions.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TaskManager.API.Client.Features;

namespace TaskManager.API.Client.Services
{
    public interface IExcelService
    {
        Task<ExcelModel> CreateExcelAsync<T>(List<T> elements, List<ExcelColumnInfo<T>> columnsInfo) where T : class;
    }
}
