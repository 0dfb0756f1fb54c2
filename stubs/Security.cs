// Stand-in for the Security Application Block: no registry serves it.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Security.Principal;

namespace Microsoft.Practices.EnterpriseLibrary.Security
{
    public interface IToken { }

    public interface IAuthorizationProvider { bool Authorize(IPrincipal principal, string context); }

    public interface ISecurityCacheProvider { IToken SaveIdentity(IIdentity identity); IIdentity GetIdentity(IToken token); }

    public static class AuthorizationFactory
    {
        // appSettings[name] holds "rule=role" pairs split by ';'.
        public static IAuthorizationProvider GetAuthorizationProvider(string name) =>
            new Rules(ConfigurationManager.AppSettings[name] ?? throw new KeyNotFoundException(name));

        record Rules(string rules) : IAuthorizationProvider
        {
            public bool Authorize(IPrincipal principal, string context) =>
                Array.Exists(rules.Split(';'), r => r.Split('=') is [var rule, var role] && rule == context && principal.IsInRole(role));
        }
    }

    public static class SecurityCacheFactory
    {
        static readonly Cache cache = new();

        /// <summary>
        /// This stub ignores the name and hands every caller the same in-memory cache, unlike the
        /// library, which builds the provider configured under that name.
        /// </summary>
        public static ISecurityCacheProvider GetSecurityCacheProvider(string name) => cache;

        class Token : IToken { }

        class Cache : Dictionary<IToken, IIdentity>, ISecurityCacheProvider
        {
            public IToken SaveIdentity(IIdentity identity)
            {
                var token = new Token();
                Add(token, identity);
                return token;
            }

            public IIdentity GetIdentity(IToken token) => this[token];
        }
    }
}
