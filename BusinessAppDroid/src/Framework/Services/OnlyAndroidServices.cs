/*
 * Stores the page's back-key handler on the AndroidBackPressed singleton, where the activity can
 * read it when back is pressed; each call replaces the handler set before.
 */
using System;
using Framework.Services;

namespace Framework.Droid.Services
{
    public class OnlyAndroidServices : IOnlyAndroidServices
    {
        public void OnBackPressed(Action<bool> action)
        {
            AndroidBackPressed.Instance().backAction = action;
        }

        /// <summary>
        /// 返回键回调，MainActivity 按返回键时调用（true：网页后退）
        /// </summary>
        public class AndroidBackPressed
        {
            static readonly AndroidBackPressed instance = new AndroidBackPressed();

            public static AndroidBackPressed Instance() => instance;

            public Action<bool> backAction;
        }
    }
}
