/*
 * Platform payment contract: takes a signed order string and reports the outcome through a
 * callback.
 */
using System;
using BusinessApp.Model;

namespace BusinessApp.Services
{
    public interface IAliPayServices
    {
        void Pay(string sign, Action<BaseResultModel> action);
    }
}
