/*
 * Checks a user holding the "Manage" role against the configured "GetAllCollege" authorization
 * rule and, if allowed, caches the identity and reads it back by token.
 */
using System;
using System.Security.Principal;
using Microsoft.Practices.EnterpriseLibrary.Security;

namespace EntLibSecurity
{
    class Program
    {
        static void Main(string[] args)
        {
            IIdentity identity = new GenericIdentity("sampleuser");
            // The provider name must match one in the application configuration.
            IAuthorizationProvider wlAp = AuthorizationFactory.GetAuthorizationProvider("Authorization Rule Provider");
            IPrincipal principal = new GenericPrincipal(identity, new string[] { "Manage" });

            bool isAuthorize = wlAp.Authorize(principal,"GetAllCollege");

            if(isAuthorize)
            {
                Console.WriteLine("验证成功!");

                ISecurityCacheProvider wlSec = SecurityCacheFactory.GetSecurityCacheProvider("Security Cache");
                // The token is the handle for fetching the identity back.
                IToken wlToken = wlSec.SaveIdentity(identity);
                IIdentity cached = wlSec.GetIdentity(wlToken);
                Console.WriteLine(cached.Name);
            }
            else
            {
                Console.WriteLine("登录失败!");
            }
        }
    }
}
