/*
 * Carries Google access and refresh tokens with an optional expiry time.
 */
using System;

namespace TaskManager.API.Shared.Models.Login
{
    public class ExternalLoginModel
    {
        public string GoogleToken { get; set; }
        public string GoogleRefreshToken { get; set; }
        public DateTimeOffset? ExpiredAt { get; set; }
    }
}
