/*
 * Hosts the shop web site in a FormsWebView, with a full-screen splash image over it until the
 * first load settles and a no-network view swapped in when connectivity drops or a navigation
 * fails with a negative code. The page calls the app by sending JSON to the registered "APPCall"
 * handler, and RegisterCallback routes each JSCallType to a handler. Each handler calls a platform
 * service through DependencyService and replies through APPCallBack, which injects a JavaScript
 * call back into the page. Three flags, IsFirstLoad, IsError and isNeedReload, are shared between
 * the progress, navigation, error and connectivity handlers to decide when to reload and which
 * view to show.
 */
using System;
using System.ComponentModel;

using Framework.Model;
using Framework.Services;
using Framework.WebView;

using BusinessApp.Model;

using Newtonsoft.Json;
using Xamarin.Forms;
using System.Diagnostics;
using BusinessApp.Services;
using Xamarin.Essentials;
using BusinessApp.Config;
using System.Threading.Tasks;

namespace BusinessApp
{
    [DesignTimeVisible(false)]
    public partial class MainPage : ContentPage
    {

		FormsWebView web = new FormsWebView();
        View.NoNetWorkView errView = new View.NoNetWorkView();
        /// <summary>
        /// Stays true until the load progress first reaches 1, which triggers one forced reload;
        /// NavigationCompleted ignores successes while it is still true.
        /// </summary>
        bool IsFirstLoad = true;

        Image fontImg;
        /// <summary>
        /// Set when connectivity is lost or a navigation fails with a negative code, so the next
        /// reconnect reloads the page and the loading HUD is shown during that reload.
        /// </summary>
        bool isNeedReload;  // 是否需要刷新

        /// <summary>
        /// Set by any navigation error and cleared by the retry button or the first-load reload;
        /// while it is set, a successful navigation does not remove the splash image.
        /// </summary>
        bool IsError;
        public MainPage()
        {
            InitializeComponent();
            InitWebView();

            /// 网络连接监听
            Plugin.Connectivity.CrossConnectivity.Current.ConnectivityChanged += delegate (object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
            {
                Debug.WriteLine("是否连接 = " + e.IsConnected);

                // Reads the plugin's current state rather than e.IsConnected to decide which view
                // to show.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    errView.IsVisible = false;
                    web.IsVisible = true;

                    if (isNeedReload)
                    {
                        web.WebReload();
                        // isNeedReload is true here, so this sets it back to false, and the page
                        // reloads only once per reconnect.
                        isNeedReload = !isNeedReload;
                    }

                }
                else
                {
                    errView.IsVisible = true;
                    web.IsVisible = false;

                    isNeedReload = true;
                   
                }
            };

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

			// 申请权限
			if (Device.RuntimePlatform == Device.Android)
			{
				// Runs every time the page appears, not only on the first appearance.
				DependencyService.Get<IPermissionServices>().RequestPermissionPhoto();
			}
		}

        /// 初始化webview
        void InitWebView()
        {
            // 错误
            errView.BtnClicked(() =>
            {
                IsError = false;
                web.WebReload();
            });

            errView.IsVisible = false;
            // The error view sits in grid row 1, and the web view and splash image share row 2.
            rootGrid.Children.Add(errView, 0, 1);


            web = new FormsWebView();
			if (Device.RuntimePlatform == Device.iOS)
            {
                web.Margin = new Thickness(20,0,0,0);
            }

            web.ContentType = WebViewContentType.Html;

            web.Uri = "https://shop.example/#/Home?source=APP";

			rootGrid.Children.Add(web, 0, 2);


            fontImg = new Image()
            {
                WidthRequest = DefaultConfig.ScreenWidth,
                HeightRequest = DefaultConfig.ScreenHeight,
                Aspect = Aspect.Fill,
                Source = ImagePath()
            };

            // Added after the web view in the same cell, so the splash image draws on top of it
            // until NavigationCompleted or NavigationErrored hides it.
            rootGrid.Children.Add(fontImg, 0, 2);
            fontImg.IsVisible = true;

            // Registers the "APPCall" bridge before the load callbacks are attached.
            RegisterCallback();
			// 加载进度
			web.ProgessCallBack(process =>
            {
                System.Console.WriteLine("进度 = " + process);

                Device.BeginInvokeOnMainThread(() =>
                {
                    // Progress below 1 means the load is still running, and 1 means it has
                    // finished.
                    if (process < 1)
                    {
                        // 进行时加载 如果需要重新加载，才允许
                        if(isNeedReload ) DependencyService.Get<IProgressHUD>().show("", -1f);
                       
                    }
                    else
                    {
                        DependencyService.Get<IProgressHUD>().dismiss();

                        if (IsFirstLoad)
                        {
                            IsFirstLoad = false;
                            IsError = false;
                            // First load, traced: progress reaches 1, IsFirstLoad becomes false,
                            // IsError is cleared, and the page reloads. The success event from
                            // that reload then passes the NavigationCompleted check and hides the
                            // splash image.
                            web.WebReload();
                        }
                    }


                });
            });

			web.loadUrlAction += (obj) =>
			{
                // Keeps the most recently loaded URL in DefaultConfig.TmpWebURL.
                DefaultConfig.TmpWebURL = obj;
				System.Console.WriteLine(obj);
			};

			
			if (Device.RuntimePlatform == Device.Android)
			{

				DependencyService.Get<IOnlyAndroidServices>().OnBackPressed((isBack) =>
				{
					if (isBack)
					{
						// The web view goes back only when the service reports isBack as true.
						web.WebGoBack();
					}
				});

            }


            web.NavigationCompleted += eventObj =>
            {
                // The splash image is only removed after the first-load reload has started and no
                // error has been seen since it, or since the last retry; a success reported during
                // the very first load is ignored.
                if (eventObj.IsSuccess && IsFirstLoad == false && IsError == false)
                {
                    errView.IsVisible = false;
                    fontImg.IsVisible = false;
                    web.IsVisible = true;
                }
                else
                {
                    Console.WriteLine("失败");
                }
            };


			// 加载错误
			web.NavigationErrored += eventObj =>
			{

                System.Console.WriteLine(eventObj.Code.ToString() + eventObj.ErrorInfo);

                // Any error code sets IsError, but only negative codes switch to the error view
                // and mark the page for reload on reconnect.
                IsError = true;

                if(eventObj.Code < 0)
                {
                    errView.IsVisible = true;
                    web.IsVisible = false;
                    fontImg.IsVisible = false;
                    isNeedReload = true;

                }


            };

        }

        /// <summary>
        /// Picks the splash image name from the screen size in points on iOS. For example, 375 by
        /// 667 gives "750x1334". Both width and height must match exactly, so an unlisted size
        /// (including the same size with width and height swapped) falls back to "750x1334". Every
        /// other platform gets "splash".
        /// </summary>
        string ImagePath()
        {
            string filePath = "";

            if (Device.RuntimePlatform == Device.iOS)
            {
                if (DefaultConfig.ScreenWidth == 320 && DefaultConfig.ScreenHeight == 480)
                    filePath = "640x960";
                else if (DefaultConfig.ScreenWidth == 320 && DefaultConfig.ScreenHeight == 568)
                    filePath = "640x1136";
                else if (DefaultConfig.ScreenWidth == 375 && DefaultConfig.ScreenHeight == 667)
                    filePath = "750x1334";
                else if (DefaultConfig.ScreenWidth == 414 && DefaultConfig.ScreenHeight == 736)
                    filePath = "1242x2208";
                else if (DefaultConfig.ScreenWidth == 375 && DefaultConfig.ScreenHeight == 812)
                    filePath = "1125x2436";
                else if (DefaultConfig.ScreenWidth == 768 && DefaultConfig.ScreenHeight == 1024)
                    filePath = "1536x2048";
                else
                    filePath = "750x1334";

            }
            else
            {
                filePath = "splash";
            }

            Console.WriteLine(filePath);

            return filePath;
        }


        #region  ==============  web调用APP方法事件  ==============================

        /// <summary>
        /// 此方法主要用来检查有无APP
        /// </summary>
        void CheckIsInstallWX()
        {

            // The result is sent back to the page as a bool in Data, with type IsInstallWechat.
            var isInstall = DependencyService.Get<IWeChatServices>().IsHaveWeChat();

            var model = new JSCallBackBase<bool>();
            model.JSCallType = Enum.JSAPPCallType.IsInstallWechat;
            model.Data = isInstall;

           var json = JsonConvert.SerializeObject(model);

            APPCallBack(json);
        }

        /// <summary>
        /// 微信授权登录 响应 Web
        /// </summary>
        void WeChatLogin()
        {

            DependencyService.Get<IProgressHUD>().show("", -1);

            // The HUD is dismissed whatever the result, but the page gets a reply only when Code
            // is 1, carrying the login result's Data.
            DependencyService.Get<IWeChatServices>().Login(model =>
            {
                if (model.Code == 1)
                {
                    Debug.WriteLine(model.Data);

                    var callbackModel = new JSCallBackBase<string>();
                    callbackModel.JSCallType = Enum.JSAPPCallType.WeChatLogin;

                    callbackModel.Data = model.Data;

                    var json = JsonConvert.SerializeObject(callbackModel);

                    APPCallBack(json);

                }

                DependencyService.Get<IProgressHUD>().dismiss();
            });

        }

		#endregion

		/// <summary>
		/// 保存图片
		/// </summary>
		/// <param name="url"></param>
		void SavePhoto(string url)
		{
			var callback = new JSCallBackBase<string>();
			callback.JSCallType = Enum.JSAPPCallType.SavePhoto;

			// status.Result blocks this call until the permission check finishes.
			Task<PermissionStatus> status = DependencyService.Get<IPermissionServices>().CheckPermissionAsyncPhoto();
			 // The permission gate applies only on Android. There, a status other than Granted
			 // replies with a failure right away, and the save service is not called.
			 if ((status.Result != PermissionStatus.Granted) && Device.RuntimePlatform == Device.Android)
			{
				callback.Failed("没有存储权限");
				APPCallBack(JsonConvert.SerializeObject(callback));
				return;
			}

			try
			{
				DependencyService.Get<IPhotoService>().SavePhoto(url, obj =>
				{
					var model = (FWResultModel<string>)obj;

					if (model.Code == 1)
					{
						callback.Data = model.Data;
						callback.Success(model.Message);
					}
					else
					{
						Debug.WriteLine(model.Message);
						// A service message containing "is denied" is replaced with a localized
						// "storage permission not granted" message before it is reported.
						if (model.Message.Contains("is denied"))
						{
							model.Message = "未授权存储权限";
						}

						callback.Failed(model.Message);
					}

					APPCallBack(JsonConvert.SerializeObject(callback));
				});
			}
			catch (Exception ex)
			{
				callback.Failed(ex.Message);
				APPCallBack(JsonConvert.SerializeObject(callback));
			}
		}

        /// <summary>
        /// 分享文本链接到朋友圈
        /// </summary>
        ///
        void ShareToWebUrl(ShareDetailModel model)
        {

            var callBack = new JSCallBackBase<string>();
            callBack.JSCallType = Enum.JSAPPCallType.WeChatShare;

            try
            {

                var linkcontent = new LinkContent();
                linkcontent.title = model.title;
                linkcontent.img = model.img;
                linkcontent.description = model.description;
                linkcontent.webPageUrl = "http://shop.example" + model.webPageUrl;

                DependencyService.Get<IWeChatServices>().ShareToWeChatLinkContent(model.type,linkcontent, obj =>
                {
                    Debug.WriteLine(obj.Message);

                    // The service result's Code, Message and Data are passed through to the page
                    // unchanged.
                    callBack.Message = obj.Message;
                    callBack.Code = obj.Code;
                    callBack.Data = obj.Data;

                    APPCallBack(JsonConvert.SerializeObject(callBack));
                });

            }
            catch (Exception e)
            {
                Debug.WriteLine(e);

                // If building or starting the share throws, the page gets Code 0 with fixed
                // failure text.
                callBack.Message = "分享失败";
                callBack.Code = 0;
                callBack.Data = "数据获取失败";

                APPCallBack(JsonConvert.SerializeObject(callBack));
            }
        }

        void ShareToMiniProgarm(ShareToMiniProgramModel model)
        {

            // Only logs the share result; nothing is sent back to the page.
            DependencyService.Get<IWeChatServices>().ShareTohMiniProgram(model, obj =>
            {
                Console.WriteLine(obj.Message);
            });
        }

        void OpenMiniProgarm(OpenMiniProgramModel model)
        {

        }

        #region  ==============  支付 ==============================
        /// <summary>
        /// 支付
        /// </summary>
        void Pay(JSPayModel model)
        {
            var callback = new JSCallBackBase<string>();
            callback.JSCallType = Enum.JSAPPCallType.Pay;

            // Type 11 goes to the WeChat PayTwo service, and type 20 goes to Alipay. In both cases
            // only Code 1 is reported as success, and each branch returns after starting its
            // payment.
            if (model.Type == 11)
            {
                /// 微信第二个接口
                DependencyService.Get<IWeChatServices>().PayTwo(model.Data, (obj) =>
                {
                    Console.WriteLine(obj.Message);
                    if (obj.Code == 1)
                    {
                        callback.Success("支付成功");

                    }
                    else
                        callback.Failed("支付失败");

                    // CALL BACK
                    APPCallBack(JsonConvert.SerializeObject(callback));
                });
                return;
            }

            if (model.Type == 20)
            {

                /// 阿里支付
                DependencyService.Get<IAliPayServices>().Pay(model.Data, obj =>
                {

                    if (obj.Code == 1)
                    {
                        callback.Success("支付成功");
                    }
                    else
                        callback.Failed("支付失败");

                    // CALL BACK
                    APPCallBack(JsonConvert.SerializeObject(callback));
                });

                return;

            }


        }
        #endregion




        #region  ============== web交互  ==============================

        /// <summary>
        /// APP调用web方法
        /// </summary>
        /// <param name="json"></param>
        void APPCallBack(string json)
        {
            Debug.WriteLine(json);

            // Runs the injection on the UI thread, whatever thread the service callback arrives
            // on.
            Device.BeginInvokeOnMainThread(() =>
            {
                // The JSON text is serialized a second time so that it becomes a quoted JavaScript
                // string literal. For example, {"a":1} becomes APPCallBack("{\"a\":1}"), so the
                // page receives a string that it must parse itself.
                var js = $"APPCallBack({JsonConvert.SerializeObject(json)})";
                web.InjectJavascript(js);
            });

        }


        /// <summary>
        /// 添加推送ID
        /// </summary>
        void PushDeviceID()
        {
            var model = new JSCallBackBase<string>();
            model.JSCallType = Enum.JSAPPCallType.PushDeviceId;

            // When the device id equals the empty string, the reply is Failed with no Data;
            // otherwise it is Success with the id in Data.
            if (AliPushConfig.DeviceId == "") model.Failed("Failed");
            else
            {
                model.Success("SUCCESS");
                model.Data = AliPushConfig.DeviceId;
            }

            APPCallBack(JsonConvert.SerializeObject(model));
        }


        /// <summary>
        /// Web调用APP的方法注册
        /// </summary>
        void RegisterCallback()
        {
            // Handles messages the page sends through "APPCall".
            web.RegisterCallback("APPCall", json =>
            {
                try
                {
                    Debug.WriteLine(json);

                    // The first pass reads only the JSCallType. Cases that need a payload then
                    // deserialize the same JSON again into a typed JSDefaultModel and read its
                    // Data.
                    var model = JsonConvert.DeserializeObject<JSModel>(json);

                    #region JS回调判断

                    // Call types with no case here are ignored, and no reply is sent.
                    switch (model.JSCallType)
                    {
                        case Enum.JSAPPCallType.IsInstallWechat:

                            CheckIsInstallWX();

                            break;

                        case Enum.JSAPPCallType.WeChatLogin:

                            // 微信登录 2018.05.28  22：15
                            WeChatLogin();

                            break;

                        case Enum.JSAPPCallType.CallPhone:
                            var phoneM = JsonConvert.DeserializeObject<JSDefaultModel<string>>(json);

                            DependencyService.Get<IBaseService>().CallPhone(phoneM.Data);

                            break;

                        case Enum.JSAPPCallType.Pay:

                            var payM = JsonConvert.DeserializeObject<JSDefaultModel<JSPayModel>>(json);

                            Pay(payM.Data);

                            break;
                        case Enum.JSAPPCallType.WeChatShare:
                            var shareModel = JsonConvert.DeserializeObject<JSDefaultModel<ShareDetailModel>>(json);

                            ShareToWebUrl(shareModel.Data);
                            break;
                        case Enum.JSAPPCallType.WeChatMiniProgramShare:

                            var shareMiniProgramModel = JsonConvert.DeserializeObject<JSDefaultModel<ShareToMiniProgramModel>>(json);

                            ShareToMiniProgarm(shareMiniProgramModel.Data);

                            break;

						case Enum.JSAPPCallType.SavePhoto:

							var savePhotoModel = JsonConvert.DeserializeObject<JSDefaultModel<string>>(json);

							SavePhoto(savePhotoModel.Data);

							break;
					}

                    #endregion
                }
                catch (Exception e)
                {
                    // A malformed message or an exception from a handler is only logged, and the
                    // page gets no reply.
                    Debug.WriteLine(e);
                }



            });
        }
		#endregion



	}
}
