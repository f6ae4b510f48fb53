/*
 * The result of a login: a success flag, error text and a token.
 */
namespace TaskManager.API.Shared.DTO.ApiModels
{
    public class LoginResultDTO
    {
        public bool Successful { get; set; }
        public string Error { get; set; }
        public string Token { get; set; }
    }
}
