/*
 * Carries a single enabled flag set through the constructor.
 */
namespace TaskManager.API.Shared.Models
{
    public class SignarInfoModel
    {
        public bool Enabled { get; set; }

        public SignarInfoModel(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
