/*
 * Carries a login attempt: credentials, captcha action and token, a one-time code, the stage
 * reached, single sign-on redirect and result, and corporate and sub-agency ids.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Model
{
    public class UserLogin
    {
        public string UserName { get; set; }
        public string GoogleCaptchaAction { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Stage records which step of the login flow this request belongs to, which tells the
        /// handler which of the other fields it should expect to be filled.
        /// </summary>
        public En_UserLoginStage Stage { get; set; }
        public string GoogleCaptchaToken { get; set; }
        public string OTP { get; set; }
        public string SSORedirectType { get; set; }
        public int CorporateId { get; set; }
        public string Type { get; set; }
        public int SubAgencyId { get; set; }
        public bool IsSSOSuccess { get; set; }
    }
}
