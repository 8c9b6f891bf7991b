using UnityEngine;


public interface PlatformInterface
{
    /// <summary>
    /// 获取系统型号.
    /// </summary>
    /// <returns>设备的型号.</returns>
    string Sys_GetModel();
    
    /// <summary>
    /// 获取Version Name.
    /// </summary>
    /// <returns>App版本号.</returns>
    string Sys_GetVersionName();

    /// <summary>
    /// 获取设备IMSI （不支持WP8）.
    /// </summary>
    /// <returns>设备的 IMSI.</returns>
    string Sys_GetIMSI();
    
    /// <summary>
    /// 获取设备IMEI （不支持WP8）.
    /// </summary>
    /// <returns>设备的 IMEI.</returns>
    string Sys_GetIMEI();

    /// <summary>
    /// 获取设备MAC.
    /// </summary>
    /// <returns>获取设备的 MAC.</returns>
    string Sys_GetMAC();

    /// <summary>
    /// 获取设备 GSM模式下的信息 (Android only)
    /// </summary>
    /// <returns>返回GSM 信息.</returns>
    string Sys_GetGSM();
    
    /// <summary>
    /// 复制内容到剪切板.
    /// </summary>
    /// <param name="text">要复制的文字.</param>
    void Sys_CopyText(string text);
    
    /// <summary>
    /// 跳到拨号界面 (android, wp8)
    /// </summary>
    /// <param name="number">电话号码.</param>
    void Sys_CallPhone(string number);
    
    /// <summary>
    /// 显示文本编辑框，所有输入的字段通过CallBack传到Unity （android, wp8）
    /// </summary>
    /// <param name="maxLength">最大字符数</param>
    void Sys_ShowTextEditor(int maxLength);

    /// <summary>
    /// 跳转评论页
    /// </summary>
    void Sys_Comment();

	/// <summary>
	/// Vibrates the device for the given number of milliseconds.
	/// </summary>
	void Sys_Vibrate(int ms);

    /// <summary>
    /// 从开机到现在过了多少毫秒.
    /// </summary>
    /// <returns>开机到现在的毫秒数.</returns>
    long Sys_ElapsedRealTime();

    /// <summary>
    /// 校验某个应用是否安装.
    /// </summary>
    /// <returns>存在 true ; 否则 false.</returns>
    /// <param name="packageName">包名.</param>
    bool Sys_CheckAppInstalled(string packageName);


    /// <summary>
    /// 获取允许访问SD卡签名
    /// </summary>
    /// <returns>允许访问SD卡签名.</returns>
    string Sys_GetSign();


    /// <summary>
    /// 设置用户名.
    /// </summary>
    /// <param name="name">用户名.</param>
    void Push_SetUserName(string name);

    /// <summary>
    /// 设置读档index.
    /// </summary>
    /// <param name="index">存档index.</param>
    void Push_SetArchiveIndex(int index);

    /// <summary>
    /// 通知外围库，是否需要推送。
    /// </summary>
    /// <param name="needPush">需要推送否.</param>
    void Push_SetNeedPush(bool needPush);

    /// <summary>
    /// Sign-in values are passed on to the push library before Push_Signin.
    /// </summary>
    void Push_SetSigninType(string type);

    void Push_SetSigninCount(int count);

    void Push_Signin();

    /// <summary>
    /// 是否有推送调起游戏.
    /// </summary>
    /// <returns>是的话为true , 否则false.</returns>
    bool Push_LaunchedFromPush();


    /// <summary>
    /// 获取当前支付方式 (android).
    /// </summary>
    /// <returns>支付方式ID, 返回-1,暂无可用支付方式.</returns>
    int Pay_GetPluginID();

    /// <summary>
    /// 获取当前使用支付渠道.
    /// </summary>
    /// <returns>支付方式ID, 返回-1,暂无启用支付方式.</returns>
    int Pay_GetActivePluginID();

    /// <summary>
    /// 设置当前使用的支付方式, 建议在游戏开始前设置。 如果之后支付已经发起过， 则需要先取消， 再来设置
    /// </summary>
    /// <returns>The active plugin.</returns>
    /// <param name="id">支付方式.</param>
    bool Pay_SetActivePlugin(int id);

    /// <summary>
    /// 获取是否设置了跳转更多游戏 (android only).
    /// </summary>
    /// <returns>允许跳转:true , 否则：false.</returns>
    bool Pay_getSettingMoreGames();


    /// <summary>
    /// 显示更多游戏 (android only).
    /// </summary>
    void Pay_ShowMoreGames();

    /// <summary>
    /// 支付订单号
    /// </summary>
    /// <param name="arg1">参数1</param>
    /// <param name="arg2">参数2</param>
    /// <param name="arg3">参数3</param>
    /// <param name="arg4">参数4</param>
    void Pay_Order(string arg1, string arg2="", string arg3="", string arg4="");

    /// <summary>
    /// 是否设置了sdk退出的提示窗 (android only).
    /// </summary>
    /// <returns>The setting SD k_Exit.</returns>
    bool Pay_getSettingSDKExit();


    /// <summary>
    /// 退出游戏 (android only).
    /// </summary>
    bool Pay_Exit();
    
    /// <summary>
    /// Returns the UMeng main channel ID for this build.
    /// </summary>
    string Pay_GetUMengMainChannelID();
    
    /// <summary>
    /// Returns the UMeng sub-channel ID for this build.
    /// </summary>
    string Pay_GetUMengChannelID();

    /// <summary>
    /// Logs a message under a tag through the payment library.
    /// </summary>
    void Pay_Log(string tag, string msg);
    
    /// <summary>
    /// Sends the collected payment logs and reports whether the send was done.
    /// </summary>
    bool Pay_PostLog();
    
    /// <summary>
    /// 恢复没购买成功的内购
    /// </summary>
    void Pay_RestorePurchases();
    
    /// <summary>
    /// 获取WM的ChannelID，仅WM有效
    /// </summary>
    /// <returns>The WM channel ID.</returns>
    string Pay_GetWMChannelID();
    
    /// <summary>
    /// 游戏从后台被带回来
    /// </summary>
    void Pay_OnGamePause();
    
    /// <summary>
    /// Returns orders that were not completed, as a string.
    /// </summary>
    string Pay_GetMissOrder();
    
    /// <summary>
    /// 获取产品信息
    /// </summary>
    /// <returns></returns>
    string Pay_GetProductInfo();


	/// <summary>
	/// 启动MoMark 事件统计
	/// </summary>
	/// <param name="eventId">Event identifier.</param>
	/// <param name="label">Label.</param>
	void MM_OnEvent(string eventId, string label);


	/// <summary>
	/// 启动友盟统计事件.
	/// </summary>
	/// <param name="eventId">Event identifier.</param>
	/// <param name="label">Label.</param>
	void UMeng_OnEvent(string eventId, string label);




	/// <summary>
	/// 会话反馈
	/// </summary>
	void UMeng_ShowFeedBack();


	/// <summary> 统计开始关卡
	/// 统计开始关卡
	/// </summary>
	/// <param name="level">开始的级别.</param>
	void UMeng_StartLevel(string level);	
	
	/// <summary>
	/// 统计关卡失败 
	/// </summary>
	/// <param name="level">失败的关卡.</param>	
	void UMeng_FailLevel(string level);	
	/// <summary>
	/// 统计完成关卡
	/// </summary>
	/// <param name="level">成功过的关卡.</param>
	void UMeng_FinishLevel(string level);	


	/// <summary>
	/// 虚拟币消费统计
	/// </summary>
	/// <param name="money">消费的金额</param>
	/// <param name="coin">参数2</param>
	/// <param name="source">参数3</param>
	void UMeng_Pay(double money, double coin, int source);

	/// <summary>
	/// 购买道具统计
	/// </summary>
	/// <param name="money">Money.</param>
	/// <param name="item">Item.</param>
	/// <param name="number">Number.</param>
	/// <param name="price">Price.</param>
	/// <param name="source">Source.</param>
	void UMeng_Pay(double money, string item, int number, double price, int source);

	/// <summary> 用虚拟币购买道具统计
	/// 
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="number">Number.</param>
	/// <param name="price">Price.</param>

	void UMeng_Buy(string item, int number, double price);	
	
	/// <summary>
	/// 使用道具统计
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="number">Number.</param>
	/// <param name="price">Price.</param>
	void UMeng_Use(string item, int number, double price);	
	
	/// <summary>
	/// 赠送道具统计
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="num">Number.</param>
	/// <param name="price">Price.</param>
	/// <param name="trigger">Trigger.</param>
	void UMeng_Bonus(string item, int num, double price, int trigger);


	/// <summary>
	/// 强制返回服务器
	/// </summary>
	void UMeng_FlushData();
	/// <summary>
	/// Gets the config parameters.
	/// </summary>
	/// <returns>The config parameters.</returns>
	/// <param name="key">Key.</param>
	string UMeng_GetConfigParams( string key );


	/// <summary>
	/// Sets the player level.
	/// </summary>
	/// <param name="level">Level.</param>
	void UMeng_SetPlayerLevel(int level);
	/// <summary>
	/// 显示百玩插屏广告
	/// </summary>
	void QX_ShowInterstitial();
	/// <summary>
	/// 以页面为进入点显示百玩插屏
	/// </summary>
	/// <param name="page">页面进入点</param>
	void QX_ShowInterstitial( string page );
	/// <summary>
	/// 显示banner
	/// </summary>
	void QX_ShowBanner();
	/// <summary>
	/// banner是否就绪.
	/// </summary>
	/// <returns>是否就绪.</returns>
	bool QX_HasBanner();
	
	/// <summary>
	/// 关闭Banner广告.
	/// </summary>
	void QX_HideBanner();
	/// <summary>
	/// 视频是否准备好.
	/// </summary>
	/// <returns>是否准备好.</returns>
	bool QX_HasVideo();
	
	
	/// <summary>
	/// 显示视频.
	/// </summary>
	void QX_ShowVideo();
	
	/// <summary>
	/// 是否有更多游戏.
	/// </summary>
	/// <returns>是否有更多游戏.</returns>
	bool QX_HasMore();
	
	
	/// <summary>
	/// 显示更多游戏.
	/// </summary>
	void QX_ShowMore();
	/// <summary>
	/// 原生广告是否准备好.
	/// </summary>
	/// <returns>是否准备好.</returns>
	bool QX_HasNative();
	
	
	/// <summary>
	/// 显示原生广告.
	/// </summary>
	void QX_ShowNative();
	
	/// <summary>
	/// 隐藏原生广告.
	/// </summary>
	void QX_HideNative();
	
	/// <summary>
	/// 显示积分墙广告.
	/// </summary>
	void QX_ShowInterstitialGift();
	
	/// <summary>
	/// 获取积分墙广告是否准备好.
	/// </summary>
	/// <returns>是否准备好.</returns>
	bool QX_HasInterstitialGift();



}                      
