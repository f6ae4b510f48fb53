namespace TaskManager.API.Shared.EnumModels
{
    /// <summary>
    /// Ids of the pricing methods that rules name (TaskDetailedViewModel: 3 needs the work time report).
    /// </summary>
    public class PricingMethodTypeEnum
    {
        public enum MethodEnum
        {
            TimeByStaff = 3
        }
    }
}
