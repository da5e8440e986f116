/*
 * Internal cookie access by key. Get serves class types and GetValue serves struct types, per
 * their constraints. When Set's timeout is omitted it is TimeSpan.Zero.
 */
using System;

namespace ObviNix.Common.Cookies
{
    interface ICookieManager
    {
        T Get<T>(string key) where T : class;
        T GetValue<T>(string key) where T : struct;
        void Set(string key, string value, TimeSpan timeout = default(TimeSpan));
        void Remove(string key);
        string GetInnerValue(string cookieKey, string valueKey);
        void UpdateValue(string cookieKey, object value);
        bool Contains(string cookieKey);
    }
}
