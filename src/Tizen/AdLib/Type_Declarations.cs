using System;
using System.Runtime.InteropServices;

namespace Tizen.AdLib
{
	/* Error code returned by Adlib */
	public enum ErrorType
	{
		/* No error */
		ADLIB_AD_NO_ERROR = 0,
		/* Internal Error */
		ADLIB_AD_INTERNAL_ERROR,
		/* Adlib not initialized */
		ADLIB_AD_ADLIB_NOT_INITIALIZED,
		/* Invalid AdProvider handle */
		ADLIB_AD_INVALID_AD_HANDLE,
		/* Invalid Parameters */
		ADLIB_AD_INVALID_PARAMETERS,
		/* Invalid Request */
		ADLIB_AD_INVALID_REQUEST,
		/* Network error */
		ADLIB_AD_NETWORK_ERROR,
		/* No fill error */
		ADLIB_AD_NO_FILL_ERROR,
	}

	/* Preferred gender of the app user */
	public enum GenderPreference
	{
		/* Female User */
		ADLIB_GENDER_FEMALE = 0,
		/* Male User */
		ADLIB_GENDER_MALE = 1
	}
	
	/// <summary>
	/// The values are passed as an int to the native add call unchanged. They must stay as the
	/// library expects, so do not renumber them.
	/// </summary>
	public enum BannerAdSize
	{
		BANNER_AD_SIZE_BIG = 10,
		BANNER_AD_SIZE_SMALL = 15
	}
	
	/// <summary>
	/// Passed to native code by numeric value (0 to 6). Keep the order and numbering unchanged.
	/// </summary>
	public enum BannerAdPosition
	{
		/* Position banner ad at top left corner */
		BANNER_AD_POS_TOP_LEFT = 0,
		/* Position banner ad at top center */
		BANNER_AD_POS_TOP_CENTER,
		/* Position banner ad at top right corner */
		BANNER_AD_POS_TOP_RIGHT,
		/* Position banner at center of the screen */
		BANNER_AD_POS_CENTER,
		/* Position banner ad at bottom left corner */
		BANNER_AD_POS_BOTTOM_LEFT,
		/* Position banner at bottom center */
		BANNER_AD_POS_BOTTOM_CENTER,
		/* Position banner at bottom right corner */
		BANNER_AD_POS_BOTTOM_RIGHT,
	}
	
	/* list of callback to be implemented for Banner ad response */
	public interface BannerAdListener
	{
		/* Called to notify app that an ad has been successfully loaded and adview is ready for display */
		void OnAdLoadSucceeded(IntPtr handle);
		/* Called to notify app that an ad request failed */
		void OnAdLoadFailed(IntPtr handle, ErrorType error);
		/* Called to notify app that an ad was clicked */
		void OnAdClicked(IntPtr handle);
	
	}
	
	/* list of callback to be implemented for Interstitial ad response */
	public interface InterstitialAdListener
	{
		/* Called to notify app that an ad has been successfully loaded and adview is ready for display */
		void OnAdLoadSucceeded(IntPtr handle);
		/* Called to notify app that an ad request failed */
		void OnAdLoadFailed(IntPtr handle, ErrorType error);
		/* Called to notify app when ad is displayed */
		void OnAdOpened(IntPtr handle);
		/* Called to notify app when an app layer is closed and returned to main window */
		void OnAdClosed(IntPtr handle);
	}
	
	/* Signature of pointer to that method should be written first.*/
	[UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Auto)]
	internal delegate void Ad_PluginBannerCallback (Ad_PluginResponse pgResponse);
	
	//signature of pointer to that method should be written first.
	internal delegate void Ad_PluginInterstitialCallback (Ad_PluginResponse pgResponse);
	
	/* Structure to store the status of the ad */
	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)]
	internal struct Ad_PluginResponse{
		/// <summary>
		/// The field order and types must match the native struct, because the layout is
		/// sequential.
		/// </summary>
		public IntPtr handle;
		/// <summary>
		/// 1 to 4 are interpreted by the callback handlers. Banners use only 1 to 3.
		/// </summary>
		public Int32 responsecode;
		public ErrorType error;
	}
	
	/// <summary>
	/// Passed by ref to banner_ad_setListener, and CallbackHandler becomes a native function
	/// pointer.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)]
	internal struct Ad_BannerPluginRequest{
		/// <summary>
		/// The delegate behind this pointer must outlive native use, which is why AdProvider holds
		/// it in a field.
		/// </summary>
		[MarshalAs(UnmanagedType.FunctionPtr)]
		public Ad_PluginBannerCallback CallbackHandler;
		[MarshalAs(UnmanagedType.Struct)]
		public Ad_PluginResponse CallbackResponse;
	}
	
	/// <summary>
	/// Same layout as the banner request, passed to interstitial_ad_setListener.
	/// </summary>
	[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Auto)]
	internal struct Ad_InterstitialPluginRequest{
		[MarshalAs(UnmanagedType.FunctionPtr)]
		public Ad_PluginInterstitialCallback CallbackHandler;
		[MarshalAs(UnmanagedType.Struct)]
		public Ad_PluginResponse CallbackResponse;
	}
}
