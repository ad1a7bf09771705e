#pragma warning disable 1591

namespace Lordaria {
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		public static void UpdateIdValues() {
		}
		
		public partial class Attribute {
			
			// aapt resource value: 0x7f010010
			public const int ambientEnabled = 2130771984;
			
			// aapt resource value: 0x7f01001a
			public const int buttonSize = 2130771994;
			
			// aapt resource value: 0x7f010001
			public const int cameraBearing = 2130771969;
			
			// aapt resource value: 0x7f010012
			public const int cameraMaxZoomPreference = 2130771986;
			
			// aapt resource value: 0x7f010011
			public const int cameraMinZoomPreference = 2130771985;
			
			// aapt resource value: 0x7f010002
			public const int cameraTargetLat = 2130771970;
			
			// aapt resource value: 0x7f010003
			public const int cameraTargetLng = 2130771971;
			
			// aapt resource value: 0x7f010004
			public const int cameraTilt = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int cameraZoom = 2130771973;
			
			// aapt resource value: 0x7f010019
			public const int circleCrop = 2130771993;
			
			// aapt resource value: 0x7f01001b
			public const int colorScheme = 2130771995;
			
			// aapt resource value: 0x7f010024
			public const int font = 2130772004;
			
			// aapt resource value: 0x7f01001d
			public const int fontProviderAuthority = 2130771997;
			
			// aapt resource value: 0x7f010020
			public const int fontProviderCerts = 2130772000;
			
			// aapt resource value: 0x7f010021
			public const int fontProviderFetchStrategy = 2130772001;
			
			// aapt resource value: 0x7f010022
			public const int fontProviderFetchTimeout = 2130772002;
			
			// aapt resource value: 0x7f01001e
			public const int fontProviderPackage = 2130771998;
			
			// aapt resource value: 0x7f01001f
			public const int fontProviderQuery = 2130771999;
			
			// aapt resource value: 0x7f010023
			public const int fontStyle = 2130772003;
			
			// aapt resource value: 0x7f010025
			public const int fontWeight = 2130772005;
			
			// aapt resource value: 0x7f010018
			public const int imageAspectRatio = 2130771992;
			
			// aapt resource value: 0x7f010017
			public const int imageAspectRatioAdjust = 2130771991;
			
			// aapt resource value: 0x7f010015
			public const int latLngBoundsNorthEastLatitude = 2130771989;
			
			// aapt resource value: 0x7f010016
			public const int latLngBoundsNorthEastLongitude = 2130771990;
			
			// aapt resource value: 0x7f010013
			public const int latLngBoundsSouthWestLatitude = 2130771987;
			
			// aapt resource value: 0x7f010014
			public const int latLngBoundsSouthWestLongitude = 2130771988;
			
			// aapt resource value: 0x7f010006
			public const int liteMode = 2130771974;
			
			// aapt resource value: 0x7f010000
			public const int mapType = 2130771968;
			
			// aapt resource value: 0x7f01001c
			public const int scopeUris = 2130771996;
			
			// aapt resource value: 0x7f010007
			public const int uiCompass = 2130771975;
			
			// aapt resource value: 0x7f01000f
			public const int uiMapToolbar = 2130771983;
			
			// aapt resource value: 0x7f010008
			public const int uiRotateGestures = 2130771976;
			
			// aapt resource value: 0x7f010009
			public const int uiScrollGestures = 2130771977;
			
			// aapt resource value: 0x7f01000a
			public const int uiTiltGestures = 2130771978;
			
			// aapt resource value: 0x7f01000b
			public const int uiZoomControls = 2130771979;
			
			// aapt resource value: 0x7f01000c
			public const int uiZoomGestures = 2130771980;
			
			// aapt resource value: 0x7f01000d
			public const int useViewLifecycle = 2130771981;
			
			// aapt resource value: 0x7f01000e
			public const int zOrderOnTop = 2130771982;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Boolean {
			
			// aapt resource value: 0x7f080000
			public const int abc_action_bar_embed_tabs = 2131230720;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f06000f
			public const int blue = 2131099663;
			
			// aapt resource value: 0x7f060013
			public const int common_google_signin_btn_text_dark = 2131099667;
			
			// aapt resource value: 0x7f060000
			public const int common_google_signin_btn_text_dark_default = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int common_google_signin_btn_text_dark_disabled = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int common_google_signin_btn_text_dark_focused = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int common_google_signin_btn_text_dark_pressed = 2131099651;
			
			// aapt resource value: 0x7f060014
			public const int common_google_signin_btn_text_light = 2131099668;
			
			// aapt resource value: 0x7f060004
			public const int common_google_signin_btn_text_light_default = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int common_google_signin_btn_text_light_disabled = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int common_google_signin_btn_text_light_focused = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int common_google_signin_btn_text_light_pressed = 2131099655;
			
			// aapt resource value: 0x7f060015
			public const int common_google_signin_btn_tint = 2131099669;
			
			// aapt resource value: 0x7f060010
			public const int grey = 2131099664;
			
			// aapt resource value: 0x7f060016
			public const int list_bg = 2131099670;
			
			// aapt resource value: 0x7f06000b
			public const int notification_action_color_filter = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int notification_icon_bg_color = 2131099660;
			
			// aapt resource value: 0x7f060008
			public const int notification_material_background_media_default_color = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int primary_text_default_material_dark = 2131099657;
			
			// aapt resource value: 0x7f06000d
			public const int ripple_material_light = 2131099661;
			
			// aapt resource value: 0x7f06000a
			public const int secondary_text_default_material_dark = 2131099658;
			
			// aapt resource value: 0x7f06000e
			public const int secondary_text_default_material_light = 2131099662;
			
			// aapt resource value: 0x7f060012
			public const int lordaria_blue = 2131099666;
			
			// aapt resource value: 0x7f060011
			public const int white = 2131099665;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Dimension {
			
			// aapt resource value: 0x7f090004
			public const int compat_button_inset_horizontal_material = 2131296260;
			
			// aapt resource value: 0x7f090005
			public const int compat_button_inset_vertical_material = 2131296261;
			
			// aapt resource value: 0x7f090006
			public const int compat_button_padding_horizontal_material = 2131296262;
			
			// aapt resource value: 0x7f090007
			public const int compat_button_padding_vertical_material = 2131296263;
			
			// aapt resource value: 0x7f090008
			public const int compat_control_corner_material = 2131296264;
			
			// aapt resource value: 0x7f090009
			public const int notification_action_icon_size = 2131296265;
			
			// aapt resource value: 0x7f09000a
			public const int notification_action_text_size = 2131296266;
			
			// aapt resource value: 0x7f09000b
			public const int notification_big_circle_margin = 2131296267;
			
			// aapt resource value: 0x7f090001
			public const int notification_content_margin_start = 2131296257;
			
			// aapt resource value: 0x7f09000c
			public const int notification_large_icon_height = 2131296268;
			
			// aapt resource value: 0x7f09000d
			public const int notification_large_icon_width = 2131296269;
			
			// aapt resource value: 0x7f090002
			public const int notification_main_column_padding_top = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int notification_media_narrow_margin = 2131296259;
			
			// aapt resource value: 0x7f09000e
			public const int notification_right_icon_size = 2131296270;
			
			// aapt resource value: 0x7f090000
			public const int notification_right_side_padding_top = 2131296256;
			
			// aapt resource value: 0x7f09000f
			public const int notification_small_icon_background_padding = 2131296271;
			
			// aapt resource value: 0x7f090010
			public const int notification_small_icon_size_as_large = 2131296272;
			
			// aapt resource value: 0x7f090011
			public const int notification_subtext_size = 2131296273;
			
			// aapt resource value: 0x7f090012
			public const int notification_top_pad = 2131296274;
			
			// aapt resource value: 0x7f090013
			public const int notification_top_pad_large_text = 2131296275;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int _DO_ = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int AD = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int AE = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int AF = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int AG = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int AI = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int AL = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int AM = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int AO = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int AQ = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int AR = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int AS = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int AT = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int AU = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int AW = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int AX = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int AZ = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int BA = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int BB = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int BD = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int BE = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int BF = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int BG = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int BH = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int BI = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int bicycle = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int BJ = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int BL = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int BM = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int BN = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int BO = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int BQ = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int BR = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int BS = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int BT = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int BV = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int BY = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int BZ = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int CA = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int call = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int CC = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int CD = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int CF = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int CH = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int CI = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int CK = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int CL = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int CM = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int CN = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int CO = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int common_full_open_on_phone = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int common_google_signin_btn_icon_dark = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int common_google_signin_btn_icon_dark_focused = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int common_google_signin_btn_icon_dark_normal = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int common_google_signin_btn_icon_dark_normal_background = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int common_google_signin_btn_icon_disabled = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int common_google_signin_btn_icon_light = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int common_google_signin_btn_icon_light_focused = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int common_google_signin_btn_icon_light_normal = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int common_google_signin_btn_icon_light_normal_background = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int common_google_signin_btn_text_dark = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int common_google_signin_btn_text_dark_focused = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int common_google_signin_btn_text_dark_normal = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int common_google_signin_btn_text_dark_normal_background = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int common_google_signin_btn_text_disabled = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int common_google_signin_btn_text_light = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int common_google_signin_btn_text_light_focused = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int common_google_signin_btn_text_light_normal = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int common_google_signin_btn_text_light_normal_background = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int CU = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int CV = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int CW = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int CX = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int CZ = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int DE = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int DJ = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int DK = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int DM = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int DZ = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int EC = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int EE = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int EG = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int EH = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int ER = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int ES = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int ET = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int F = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int facebook = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int facebook2 = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int FI = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int FJ = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int FK = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int flag_of_mexico = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int FM = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int FO = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int FR = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int GA = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int GB = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int GD = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int GE = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int gear_black = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int gear_white = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int gearmini = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int GF = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int GG = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int GH = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int GI = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int pellelia = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int GL = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int GM = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int googleg_disabled_color_18 = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int googleg_standard_color_18 = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int GQ = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int GR = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int GS = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int GT = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int GU = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int GW = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int HK = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int HN = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int HR = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int HT = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int HU = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int ico512 = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int Icon = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int ID = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int IE = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int IL = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int IM = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int IN = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int IO = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int IQ = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int IR = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int IS = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int IT = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int JE = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int JM = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int JO = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int JP = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int KE = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int KG = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int KH = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int KI = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int KM = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int KN = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int KP = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int KR = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int KW = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int KY = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int KZ = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int LB = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int LC = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int LI = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int LK = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int loading = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int logo = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int LR = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int LS = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int LT = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int LU = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int LV = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int LY = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int M = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int MA = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int mail = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int map = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int mapView = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int MC = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int MD = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int me = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int Medical = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int meta = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int MF = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int MG = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int MH = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int minits = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int MK = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int ML = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int MM = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int MN = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public const int MO = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public const int MP = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int MQ = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int MR = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int MS = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int MT = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int MU = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int MV = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int MW = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int MX = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int MY = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int myself = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int MZ = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int NA = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int NC = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int NE = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public const int NF = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int NG = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int NI = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int NL = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int NO = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int notification_action_background = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int notification_bg = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int notification_bg_low = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int notification_bg_low_normal = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int notification_bg_low_pressed = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public const int notification_bg_normal = 2130837710;
			
			// aapt resource value: 0x7f0200cf
			public const int notification_bg_normal_pressed = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public const int notification_icon_background = 2130837712;
			
			// aapt resource value: 0x7f020170
			public const int notification_template_icon_bg = 2130837872;
			
			// aapt resource value: 0x7f020171
			public const int notification_template_icon_low_bg = 2130837873;
			
			// aapt resource value: 0x7f0200d1
			public const int notification_tile_bg = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public const int notify_panel_notification_icon_bg = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int NP = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int NR = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int NU = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int NZ = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public const int OM = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public const int PA = 2130837720;
			
			// aapt resource value: 0x7f0200d9
			public const int PE = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public const int PF = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public const int PG = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public const int PH = 2130837724;
			
			// aapt resource value: 0x7f0200dd
			public const int PK = 2130837725;
			
			// aapt resource value: 0x7f0200de
			public const int PL = 2130837726;
			
			// aapt resource value: 0x7f0200df
			public const int PM = 2130837727;
			
			// aapt resource value: 0x7f0200e0
			public const int PN = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public const int Porsche = 2130837729;
			
			// aapt resource value: 0x7f0200e2
			public const int PR = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public const int PS = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public const int PT = 2130837732;
			
			// aapt resource value: 0x7f0200e5
			public const int PW = 2130837733;
			
			// aapt resource value: 0x7f0200e6
			public const int PY = 2130837734;
			
			// aapt resource value: 0x7f0200e7
			public const int QA = 2130837735;
			
			// aapt resource value: 0x7f0200e8
			public const int R = 2130837736;
			
			// aapt resource value: 0x7f0200e9
			public const int RE = 2130837737;
			
			// aapt resource value: 0x7f0200ea
			public const int rider = 2130837738;
			
			// aapt resource value: 0x7f0200eb
			public const int RM = 2130837739;
			
			// aapt resource value: 0x7f0200ec
			public const int RO = 2130837740;
			
			// aapt resource value: 0x7f0200ed
			public const int RS = 2130837741;
			
			// aapt resource value: 0x7f0200ee
			public const int RU = 2130837742;
			
			// aapt resource value: 0x7f0200ef
			public const int RW = 2130837743;
			
			// aapt resource value: 0x7f0200f0
			public const int S1 = 2130837744;
			
			// aapt resource value: 0x7f0200f1
			public const int SA = 2130837745;
			
			// aapt resource value: 0x7f0200f2
			public const int SB = 2130837746;
			
			// aapt resource value: 0x7f0200f3
			public const int SC = 2130837747;
			
			// aapt resource value: 0x7f0200f4
			public const int SE = 2130837748;
			
			// aapt resource value: 0x7f0200f5
			public const int SG = 2130837749;
			
			// aapt resource value: 0x7f0200f6
			public const int SH = 2130837750;
			
			// aapt resource value: 0x7f0200f7
			public const int SI = 2130837751;
			
			// aapt resource value: 0x7f0200f8
			public const int SK = 2130837752;
			
			// aapt resource value: 0x7f0200f9
			public const int SL = 2130837753;
			
			// aapt resource value: 0x7f0200fa
			public const int SM = 2130837754;
			
			// aapt resource value: 0x7f0200fb
			public const int SN = 2130837755;
			
			// aapt resource value: 0x7f0200fc
			public const int SO = 2130837756;
			
			// aapt resource value: 0x7f0200fd
			public const int splash1200 = 2130837757;
			
			// aapt resource value: 0x7f0200fe
			public const int splash1920 = 2130837758;
			
			// aapt resource value: 0x7f0200ff
			public const int splash2008 = 2130837759;
			
			// aapt resource value: 0x7f020100
			public const int splash2048 = 2130837760;
			
			// aapt resource value: 0x7f020101
			public const int SR = 2130837761;
			
			// aapt resource value: 0x7f020102
			public const int SS = 2130837762;
			
			// aapt resource value: 0x7f020103
			public const int ST = 2130837763;
			
			// aapt resource value: 0x7f020104
			public const int StageBackground = 2130837764;
			
			// aapt resource value: 0x7f020105
			public const int StageView = 2130837765;
			
			// aapt resource value: 0x7f020106
			public const int start = 2130837766;
			
			// aapt resource value: 0x7f020107
			public const int SV = 2130837767;
			
			// aapt resource value: 0x7f020108
			public const int SX = 2130837768;
			
			// aapt resource value: 0x7f020109
			public const int SY = 2130837769;
			
			// aapt resource value: 0x7f02010a
			public const int SZ = 2130837770;
			
			// aapt resource value: 0x7f02010b
			public const int TC = 2130837771;
			
			// aapt resource value: 0x7f02010c
			public const int TD = 2130837772;
			
			// aapt resource value: 0x7f02010d
			public const int team1 = 2130837773;
			
			// aapt resource value: 0x7f02010e
			public const int team10 = 2130837774;
			
			// aapt resource value: 0x7f02010f
			public const int team11 = 2130837775;
			
			// aapt resource value: 0x7f020110
			public const int team12 = 2130837776;
			
			// aapt resource value: 0x7f020111
			public const int team13 = 2130837777;
			
			// aapt resource value: 0x7f020112
			public const int team14 = 2130837778;
			
			// aapt resource value: 0x7f020113
			public const int team15 = 2130837779;
			
			// aapt resource value: 0x7f020114
			public const int team16 = 2130837780;
			
			// aapt resource value: 0x7f020115
			public const int team17 = 2130837781;
			
			// aapt resource value: 0x7f020116
			public const int team18 = 2130837782;
			
			// aapt resource value: 0x7f020117
			public const int team19 = 2130837783;
			
			// aapt resource value: 0x7f020118
			public const int team2 = 2130837784;
			
			// aapt resource value: 0x7f020119
			public const int team20 = 2130837785;
			
			// aapt resource value: 0x7f02011a
			public const int team21 = 2130837786;
			
			// aapt resource value: 0x7f02011b
			public const int team22 = 2130837787;
			
			// aapt resource value: 0x7f02011c
			public const int team23 = 2130837788;
			
			// aapt resource value: 0x7f02011d
			public const int team24 = 2130837789;
			
			// aapt resource value: 0x7f02011e
			public const int team25 = 2130837790;
			
			// aapt resource value: 0x7f02011f
			public const int team26 = 2130837791;
			
			// aapt resource value: 0x7f020120
			public const int team27 = 2130837792;
			
			// aapt resource value: 0x7f020121
			public const int team3 = 2130837793;
			
			// aapt resource value: 0x7f020122
			public const int team4 = 2130837794;
			
			// aapt resource value: 0x7f020123
			public const int team5 = 2130837795;
			
			// aapt resource value: 0x7f020124
			public const int team6 = 2130837796;
			
			// aapt resource value: 0x7f020125
			public const int team7 = 2130837797;
			
			// aapt resource value: 0x7f020126
			public const int team8 = 2130837798;
			
			// aapt resource value: 0x7f020127
			public const int team9 = 2130837799;
			
			// aapt resource value: 0x7f020128
			public const int TeamListBackground = 2130837800;
			
			// aapt resource value: 0x7f020129
			public const int TeamListBackground_left = 2130837801;
			
			// aapt resource value: 0x7f02012a
			public const int teammini1 = 2130837802;
			
			// aapt resource value: 0x7f02012b
			public const int teammini10 = 2130837803;
			
			// aapt resource value: 0x7f02012c
			public const int teammini11 = 2130837804;
			
			// aapt resource value: 0x7f02012d
			public const int teammini12 = 2130837805;
			
			// aapt resource value: 0x7f02012e
			public const int teammini13 = 2130837806;
			
			// aapt resource value: 0x7f02012f
			public const int teammini14 = 2130837807;
			
			// aapt resource value: 0x7f020130
			public const int teammini15 = 2130837808;
			
			// aapt resource value: 0x7f020131
			public const int teammini16 = 2130837809;
			
			// aapt resource value: 0x7f020132
			public const int teammini17 = 2130837810;
			
			// aapt resource value: 0x7f020133
			public const int teammini18 = 2130837811;
			
			// aapt resource value: 0x7f020134
			public const int teammini19 = 2130837812;
			
			// aapt resource value: 0x7f020135
			public const int teammini2 = 2130837813;
			
			// aapt resource value: 0x7f020136
			public const int teammini20 = 2130837814;
			
			// aapt resource value: 0x7f020137
			public const int teammini21 = 2130837815;
			
			// aapt resource value: 0x7f020138
			public const int teammini22 = 2130837816;
			
			// aapt resource value: 0x7f020139
			public const int teammini23 = 2130837817;
			
			// aapt resource value: 0x7f02013a
			public const int teammini24 = 2130837818;
			
			// aapt resource value: 0x7f02013b
			public const int teammini25 = 2130837819;
			
			// aapt resource value: 0x7f02013c
			public const int teammini26 = 2130837820;
			
			// aapt resource value: 0x7f02013d
			public const int teammini27 = 2130837821;
			
			// aapt resource value: 0x7f02013e
			public const int teammini3 = 2130837822;
			
			// aapt resource value: 0x7f02013f
			public const int teammini4 = 2130837823;
			
			// aapt resource value: 0x7f020140
			public const int teammini5 = 2130837824;
			
			// aapt resource value: 0x7f020141
			public const int teammini6 = 2130837825;
			
			// aapt resource value: 0x7f020142
			public const int teammini7 = 2130837826;
			
			// aapt resource value: 0x7f020143
			public const int teammini8 = 2130837827;
			
			// aapt resource value: 0x7f020144
			public const int teammini9 = 2130837828;
			
			// aapt resource value: 0x7f020145
			public const int teamPushPin = 2130837829;
			
			// aapt resource value: 0x7f020146
			public const int teamsView = 2130837830;
			
			// aapt resource value: 0x7f020147
			public const int TF = 2130837831;
			
			// aapt resource value: 0x7f020148
			public const int TG = 2130837832;
			
			// aapt resource value: 0x7f020149
			public const int TH = 2130837833;
			
			// aapt resource value: 0x7f02014a
			public const int TJ = 2130837834;
			
			// aapt resource value: 0x7f02014b
			public const int TK = 2130837835;
			
			// aapt resource value: 0x7f02014c
			public const int TL = 2130837836;
			
			// aapt resource value: 0x7f02014d
			public const int TM = 2130837837;
			
			// aapt resource value: 0x7f02014e
			public const int TN = 2130837838;
			
			// aapt resource value: 0x7f02014f
			public const int TO = 2130837839;
			
			// aapt resource value: 0x7f020150
			public const int sollevik = 2130837840;
			
			// aapt resource value: 0x7f020151
			public const int TR = 2130837841;
			
			// aapt resource value: 0x7f020152
			public const int lordaria = 2130837842;
			
			// aapt resource value: 0x7f020153
			public const int lordarianotify = 2130837843;
			
			// aapt resource value: 0x7f020154
			public const int ts = 2130837844;
			
			// aapt resource value: 0x7f020155
			public const int tsResults = 2130837845;
			
			// aapt resource value: 0x7f020156
			public const int TSView = 2130837846;
			
			// aapt resource value: 0x7f020157
			public const int TT = 2130837847;
			
			// aapt resource value: 0x7f020158
			public const int TV = 2130837848;
			
			// aapt resource value: 0x7f020159
			public const int TW = 2130837849;
			
			// aapt resource value: 0x7f02015a
			public const int twitter = 2130837850;
			
			// aapt resource value: 0x7f02015b
			public const int twitter2 = 2130837851;
			
			// aapt resource value: 0x7f02015c
			public const int TZ = 2130837852;
			
			// aapt resource value: 0x7f02015d
			public const int UA = 2130837853;
			
			// aapt resource value: 0x7f02015e
			public const int UG = 2130837854;
			
			// aapt resource value: 0x7f02015f
			public const int US = 2130837855;
			
			// aapt resource value: 0x7f020160
			public const int UY = 2130837856;
			
			// aapt resource value: 0x7f020161
			public const int UZ = 2130837857;
			
			// aapt resource value: 0x7f020162
			public const int VA = 2130837858;
			
			// aapt resource value: 0x7f020163
			public const int VC = 2130837859;
			
			// aapt resource value: 0x7f020164
			public const int VE = 2130837860;
			
			// aapt resource value: 0x7f020165
			public const int VG = 2130837861;
			
			// aapt resource value: 0x7f020166
			public const int VN = 2130837862;
			
			// aapt resource value: 0x7f020167
			public const int VU = 2130837863;
			
			// aapt resource value: 0x7f020168
			public const int WF = 2130837864;
			
			// aapt resource value: 0x7f020169
			public const int WS = 2130837865;
			
			// aapt resource value: 0x7f02016a
			public const int www = 2130837866;
			
			// aapt resource value: 0x7f02016b
			public const int www2 = 2130837867;
			
			// aapt resource value: 0x7f02016c
			public const int YE = 2130837868;
			
			// aapt resource value: 0x7f02016d
			public const int YT = 2130837869;
			
			// aapt resource value: 0x7f02016e
			public const int ZA = 2130837870;
			
			// aapt resource value: 0x7f02016f
			public const int ZM = 2130837871;
			
			// aapt resource value: 0x7f020172
			public const int m_marker_0 = 2130837874;
			
			// aapt resource value: 0x7f020173
			public const int m_marker_1 = 2130837875;
			
			// aapt resource value: 0x7f020174
			public const int m_marker_10 = 2130837876;
			
			// aapt resource value: 0x7f020175
			public const int m_marker_11 = 2130837877;
			
			// aapt resource value: 0x7f020176
			public const int m_marker_12 = 2130837878;
			
			// aapt resource value: 0x7f020177
			public const int m_marker_13 = 2130837879;
			
			// aapt resource value: 0x7f020178
			public const int m_marker_14 = 2130837880;
			
			// aapt resource value: 0x7f020179
			public const int m_marker_15 = 2130837881;
			
			// aapt resource value: 0x7f02017a
			public const int m_marker_16 = 2130837882;
			
			// aapt resource value: 0x7f02017b
			public const int m_marker_17 = 2130837883;
			
			// aapt resource value: 0x7f02017c
			public const int m_marker_2 = 2130837884;
			
			// aapt resource value: 0x7f02017d
			public const int m_marker_22 = 2130837885;
			
			// aapt resource value: 0x7f02017e
			public const int m_marker_3 = 2130837886;
			
			// aapt resource value: 0x7f02017f
			public const int m_marker_4 = 2130837887;
			
			// aapt resource value: 0x7f020180
			public const int m_marker_5 = 2130837888;
			
			// aapt resource value: 0x7f020181
			public const int m_marker_6 = 2130837889;
			
			// aapt resource value: 0x7f020182
			public const int m_marker_7 = 2130837890;
			
			// aapt resource value: 0x7f020183
			public const int m_marker_8 = 2130837891;
			
			// aapt resource value: 0x7f020184
			public const int m_marker_9 = 2130837892;
			
			// aapt resource value: 0x7f020185
			public const int m_marker_e1 = 2130837893;
			
			// aapt resource value: 0x7f020186
			public const int m_marker_e2 = 2130837894;
			
			// aapt resource value: 0x7f020187
			public const int m_marker_e3 = 2130837895;
			
			// aapt resource value: 0x7f020188
			public const int m_marker_e4 = 2130837896;
			
			// aapt resource value: 0x7f020189
			public const int m_marker_e5 = 2130837897;
			
			// aapt resource value: 0x7f02018a
			public const int m_marker_e6 = 2130837898;
			
			// aapt resource value: 0x7f02018b
			public const int m_marker_e7 = 2130837899;
			
			// aapt resource value: 0x7f02018c
			public const int marker_0 = 2130837900;
			
			// aapt resource value: 0x7f02018d
			public const int marker_1 = 2130837901;
			
			// aapt resource value: 0x7f02018e
			public const int marker_10 = 2130837902;
			
			// aapt resource value: 0x7f02018f
			public const int marker_11 = 2130837903;
			
			// aapt resource value: 0x7f020190
			public const int marker_12 = 2130837904;
			
			// aapt resource value: 0x7f020191
			public const int marker_13 = 2130837905;
			
			// aapt resource value: 0x7f020192
			public const int marker_14 = 2130837906;
			
			// aapt resource value: 0x7f020193
			public const int marker_15 = 2130837907;
			
			// aapt resource value: 0x7f020194
			public const int marker_16 = 2130837908;
			
			// aapt resource value: 0x7f020195
			public const int marker_17 = 2130837909;
			
			// aapt resource value: 0x7f020196
			public const int marker_2 = 2130837910;
			
			// aapt resource value: 0x7f020197
			public const int marker_22 = 2130837911;
			
			// aapt resource value: 0x7f020198
			public const int marker_3 = 2130837912;
			
			// aapt resource value: 0x7f020199
			public const int marker_4 = 2130837913;
			
			// aapt resource value: 0x7f02019a
			public const int marker_5 = 2130837914;
			
			// aapt resource value: 0x7f02019b
			public const int marker_6 = 2130837915;
			
			// aapt resource value: 0x7f02019c
			public const int marker_7 = 2130837916;
			
			// aapt resource value: 0x7f02019d
			public const int marker_8 = 2130837917;
			
			// aapt resource value: 0x7f02019e
			public const int marker_9 = 2130837918;
			
			// aapt resource value: 0x7f02019f
			public const int marker_e1 = 2130837919;
			
			// aapt resource value: 0x7f0201a0
			public const int marker_e2 = 2130837920;
			
			// aapt resource value: 0x7f0201a1
			public const int marker_e3 = 2130837921;
			
			// aapt resource value: 0x7f0201a2
			public const int marker_e4 = 2130837922;
			
			// aapt resource value: 0x7f0201a3
			public const int marker_e5 = 2130837923;
			
			// aapt resource value: 0x7f0201a4
			public const int marker_e6 = 2130837924;
			
			// aapt resource value: 0x7f0201a5
			public const int marker_e7 = 2130837925;
			
			// aapt resource value: 0x7f0201a6
			public const int notification = 2130837926;
			
			// aapt resource value: 0x7f0201a7
			public const int StartStop = 2130837927;
			
			// aapt resource value: 0x7f0201a8
			public const int TimeStation = 2130837928;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0a0030
			public const int MessageListView = 2131361840;
			
			// aapt resource value: 0x7f0a0064
			public const int SelectionTeamListView = 2131361892;
			
			// aapt resource value: 0x7f0a007d
			public const int TDAltitudetextView = 2131361917;
			
			// aapt resource value: 0x7f0a007f
			public const int TDBatterytextView = 2131361919;
			
			// aapt resource value: 0x7f0a008c
			public const int TDCallimageView = 2131361932;
			
			// aapt resource value: 0x7f0a0075
			public const int TDDistancetextView = 2131361909;
			
			// aapt resource value: 0x7f0a006f
			public const int TDFlagimageView = 2131361903;
			
			// aapt resource value: 0x7f0a0071
			public const int TDFollowcheckBox = 2131361905;
			
			// aapt resource value: 0x7f0a0076
			public const int TDLefttextView = 2131361910;
			
			// aapt resource value: 0x7f0a0089
			public const int TDMapimageView = 2131361929;
			
			// aapt resource value: 0x7f0a0087
			public const int TDMemberstextView = 2131361927;
			
			// aapt resource value: 0x7f0a006e
			public const int TDMinustextView = 2131361902;
			
			// aapt resource value: 0x7f0a006d
			public const int TDPlustextView = 2131361901;
			
			// aapt resource value: 0x7f0a006c
			public const int TDRanktextView = 2131361900;
			
			// aapt resource value: 0x7f0a008a
			public const int TDResultimageView = 2131361930;
			
			// aapt resource value: 0x7f0a007e
			public const int TDSpeedtextView = 2131361918;
			
			// aapt resource value: 0x7f0a0070
			public const int TDStatetextView = 2131361904;
			
			// aapt resource value: 0x7f0a0086
			public const int TDTeamtextView = 2131361926;
			
			// aapt resource value: 0x7f0a0077
			public const int TDTStextView = 2131361911;
			
			// aapt resource value: 0x7f0a008d
			public const int TDUpdateTimetextView = 2131361933;
			
			// aapt resource value: 0x7f0a008b
			public const int TDWWWimageView = 2131361931;
			
			// aapt resource value: 0x7f0a0094
			public const int TResultListView = 2131361940;
			
			// aapt resource value: 0x7f0a0095
			public const int TSResultListView = 2131361941;
			
			// aapt resource value: 0x7f0a0052
			public const int UnitsRadioGroup = 2131361874;
			
			// aapt resource value: 0x7f0a0034
			public const int action0 = 2131361844;
			
			// aapt resource value: 0x7f0a0031
			public const int action_container = 2131361841;
			
			// aapt resource value: 0x7f0a0038
			public const int action_divider = 2131361848;
			
			// aapt resource value: 0x7f0a0032
			public const int action_image = 2131361842;
			
			// aapt resource value: 0x7f0a0033
			public const int action_text = 2131361843;
			
			// aapt resource value: 0x7f0a0042
			public const int actions = 2131361858;
			
			// aapt resource value: 0x7f0a004b
			public const int activeSwitch = 2131361867;
			
			// aapt resource value: 0x7f0a000b
			public const int adjust_height = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int adjust_width = 2131361804;
			
			// aapt resource value: 0x7f0a0013
			public const int @async = 2131361811;
			
			// aapt resource value: 0x7f0a0010
			public const int auto = 2131361808;
			
			// aapt resource value: 0x7f0a0014
			public const int blocking = 2131361812;
			
			// aapt resource value: 0x7f0a0065
			public const int buttonOK = 2131361893;
			
			// aapt resource value: 0x7f0a0035
			public const int cancel_action = 2131361845;
			
			// aapt resource value: 0x7f0a003d
			public const int chronometer = 2131361853;
			
			// aapt resource value: 0x7f0a0011
			public const int dark = 2131361809;
			
			// aapt resource value: 0x7f0a004a
			public const int editKey = 2131361866;
			
			// aapt resource value: 0x7f0a0062
			public const int editSearch = 2131361890;
			
			// aapt resource value: 0x7f0a0044
			public const int end_padder = 2131361860;
			
			// aapt resource value: 0x7f0a0060
			public const int eventLocalRadio = 2131361888;
			
			// aapt resource value: 0x7f0a001e
			public const int followimageView = 2131361822;
			
			// aapt resource value: 0x7f0a0015
			public const int forever = 2131361813;
			
			// aapt resource value: 0x7f0a0006
			public const int hybrid = 2131361798;
			
			// aapt resource value: 0x7f0a005b
			public const int hybridMapRadio = 2131361883;
			
			// aapt resource value: 0x7f0a003f
			public const int icon = 2131361855;
			
			// aapt resource value: 0x7f0a0043
			public const int icon_group = 2131361859;
			
			// aapt resource value: 0x7f0a000d
			public const int icon_only = 2131361805;
			
			// aapt resource value: 0x7f0a0026
			public const int imageView1 = 2131361830;
			
			// aapt resource value: 0x7f0a002b
			public const int imageView2 = 2131361835;
			
			// aapt resource value: 0x7f0a002a
			public const int imageView3 = 2131361834;
			
			// aapt resource value: 0x7f0a002c
			public const int imageView4 = 2131361836;
			
			// aapt resource value: 0x7f0a002d
			public const int imageView5 = 2131361837;
			
			// aapt resource value: 0x7f0a002e
			public const int imageViewxxx = 2131361838;
			
			// aapt resource value: 0x7f0a0054
			public const int imperialRadio = 2131361876;
			
			// aapt resource value: 0x7f0a003e
			public const int info = 2131361854;
			
			// aapt resource value: 0x7f0a0016
			public const int italic = 2131361814;
			
			// aapt resource value: 0x7f0a0012
			public const int light = 2131361810;
			
			// aapt resource value: 0x7f0a0000
			public const int line1 = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int line3 = 2131361793;
			
			// aapt resource value: 0x7f0a0018
			public const int linearLayout1 = 2131361816;
			
			// aapt resource value: 0x7f0a005c
			public const int linearLayout13 = 2131361884;
			
			// aapt resource value: 0x7f0a0045
			public const int linearLayout15 = 2131361861;
			
			// aapt resource value: 0x7f0a0046
			public const int linearLayout16 = 2131361862;
			
			// aapt resource value: 0x7f0a004f
			public const int linearLayout17 = 2131361871;
			
			// aapt resource value: 0x7f0a0047
			public const int linearLayout2 = 2131361863;
			
			// aapt resource value: 0x7f0a0049
			public const int linearLayout3 = 2131361865;
			
			// aapt resource value: 0x7f0a004c
			public const int linearLayout4 = 2131361868;
			
			// aapt resource value: 0x7f0a0048
			public const int linearLayout6 = 2131361864;
			
			// aapt resource value: 0x7f0a0050
			public const int linearLayout9 = 2131361872;
			
			// aapt resource value: 0x7f0a0055
			public const int linearLayoutfdew = 2131361877;
			
			// aapt resource value: 0x7f0a0024
			public const int listView1 = 2131361828;
			
			// aapt resource value: 0x7f0a005f
			public const int localRadio = 2131361887;
			
			// aapt resource value: 0x7f0a001d
			public const int map = 2131361821;
			
			// aapt resource value: 0x7f0a0057
			public const int mapRadioGroup = 2131361879;
			
			// aapt resource value: 0x7f0a001c
			public const int mapTab = 2131361820;
			
			// aapt resource value: 0x7f0a001f
			public const int maptypeswitcher = 2131361823;
			
			// aapt resource value: 0x7f0a0037
			public const int media_actions = 2131361847;
			
			// aapt resource value: 0x7f0a0053
			public const int metricRadio = 2131361875;
			
			// aapt resource value: 0x7f0a0007
			public const int none = 2131361799;
			
			// aapt resource value: 0x7f0a0008
			public const int normal = 2131361800;
			
			// aapt resource value: 0x7f0a0041
			public const int notification_background = 2131361857;
			
			// aapt resource value: 0x7f0a003a
			public const int notification_main_column = 2131361850;
			
			// aapt resource value: 0x7f0a0039
			public const int notification_main_column_container = 2131361849;
			
			// aapt resource value: 0x7f0a0025
			public const int relativeLayout1 = 2131361829;
			
			// aapt resource value: 0x7f0a0085
			public const int relativeLayout2 = 2131361925;
			
			// aapt resource value: 0x7f0a0088
			public const int relativeLayout3 = 2131361928;
			
			// aapt resource value: 0x7f0a0023
			public const int resultListView = 2131361827;
			
			// aapt resource value: 0x7f0a0022
			public const int resultsTab = 2131361826;
			
			// aapt resource value: 0x7f0a0040
			public const int right_icon = 2131361856;
			
			// aapt resource value: 0x7f0a003b
			public const int right_side = 2131361851;
			
			// aapt resource value: 0x7f0a0009
			public const int satellite = 2131361801;
			
			// aapt resource value: 0x7f0a0059
			public const int satelliteMapRadio = 2131361881;
			
			// aapt resource value: 0x7f0a001b
			public const int selectTeamsButton = 2131361819;
			
			// aapt resource value: 0x7f0a0063
			public const int selectedButton = 2131361891;
			
			// aapt resource value: 0x7f0a002f
			public const int skipButton = 2131361839;
			
			// aapt resource value: 0x7f0a0021
			public const int stageListView = 2131361825;
			
			// aapt resource value: 0x7f0a0020
			public const int stagesTab = 2131361824;
			
			// aapt resource value: 0x7f0a000e
			public const int standard = 2131361806;
			
			// aapt resource value: 0x7f0a0058
			public const int standardMapRadio = 2131361880;
			
			// aapt resource value: 0x7f0a0036
			public const int status_bar_latest_event_content = 2131361846;
			
			// aapt resource value: 0x7f0a0017
			public const int tabHost1 = 2131361815;
			
			// aapt resource value: 0x7f0a0072
			public const int tableLayout1 = 2131361906;
			
			// aapt resource value: 0x7f0a0074
			public const int tableRow1 = 2131361908;
			
			// aapt resource value: 0x7f0a0078
			public const int tableRow2 = 2131361912;
			
			// aapt resource value: 0x7f0a007c
			public const int tableRow3 = 2131361916;
			
			// aapt resource value: 0x7f0a0080
			public const int tableRow4 = 2131361920;
			
			// aapt resource value: 0x7f0a0073
			public const int tableRow5 = 2131361907;
			
			// aapt resource value: 0x7f0a0084
			public const int tableRow6 = 2131361924;
			
			// aapt resource value: 0x7f0a0002
			public const int tag_transition_group = 2131361794;
			
			// aapt resource value: 0x7f0a006b
			public const int teamItemCategory = 2131361899;
			
			// aapt resource value: 0x7f0a0090
			public const int teamItemFlag = 2131361936;
			
			// aapt resource value: 0x7f0a0091
			public const int teamItemName = 2131361937;
			
			// aapt resource value: 0x7f0a008f
			public const int teamItemRank = 2131361935;
			
			// aapt resource value: 0x7f0a0092
			public const int teamItemStartNumber = 2131361938;
			
			// aapt resource value: 0x7f0a0093
			public const int teamItemState = 2131361939;
			
			// aapt resource value: 0x7f0a001a
			public const int teamlistView = 2131361818;
			
			// aapt resource value: 0x7f0a0019
			public const int teamsTab = 2131361817;
			
			// aapt resource value: 0x7f0a000a
			public const int terrain = 2131361802;
			
			// aapt resource value: 0x7f0a005a
			public const int terrainMapRadio = 2131361882;
			
			// aapt resource value: 0x7f0a0003
			public const int text = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int text2 = 2131361796;
			
			// aapt resource value: 0x7f0a0068
			public const int textAltitude = 2131361896;
			
			// aapt resource value: 0x7f0a006a
			public const int textDepresion = 2131361898;
			
			// aapt resource value: 0x7f0a0067
			public const int textDistance = 2131361895;
			
			// aapt resource value: 0x7f0a0069
			public const int textElevation = 2131361897;
			
			// aapt resource value: 0x7f0a0066
			public const int textStageName = 2131361894;
			
			// aapt resource value: 0x7f0a0027
			public const int textView1 = 2131361831;
			
			// aapt resource value: 0x7f0a0028
			public const int textView2 = 2131361832;
			
			// aapt resource value: 0x7f0a0079
			public const int textView21 = 2131361913;
			
			// aapt resource value: 0x7f0a007a
			public const int textView22 = 2131361914;
			
			// aapt resource value: 0x7f0a007b
			public const int textView23 = 2131361915;
			
			// aapt resource value: 0x7f0a0081
			public const int textView24 = 2131361921;
			
			// aapt resource value: 0x7f0a0082
			public const int textView25 = 2131361922;
			
			// aapt resource value: 0x7f0a0083
			public const int textView26 = 2131361923;
			
			// aapt resource value: 0x7f0a004d
			public const int textView3 = 2131361869;
			
			// aapt resource value: 0x7f0a008e
			public const int textView31 = 2131361934;
			
			// aapt resource value: 0x7f0a0051
			public const int textView4 = 2131361873;
			
			// aapt resource value: 0x7f0a005d
			public const int textView5 = 2131361885;
			
			// aapt resource value: 0x7f0a0029
			public const int textView9 = 2131361833;
			
			// aapt resource value: 0x7f0a0056
			public const int textWhateverView5 = 2131361878;
			
			// aapt resource value: 0x7f0a003c
			public const int time = 2131361852;
			
			// aapt resource value: 0x7f0a005e
			public const int timeRadioGroup = 2131361886;
			
			// aapt resource value: 0x7f0a0005
			public const int title = 2131361797;
			
			// aapt resource value: 0x7f0a004e
			public const int trackingSwitch = 2131361870;
			
			// aapt resource value: 0x7f0a0061
			public const int utcRadio = 2131361889;
			
			// aapt resource value: 0x7f0a000f
			public const int wide = 2131361807;
			
			// aapt resource value: 0x7f0a0096
			public const int btnPointGoTeamDet = 2131361942;
			
			// aapt resource value: 0x7f0a0097
			public const int category = 2131361943;
			
			// aapt resource value: 0x7f0a0098
			public const int cbActived = 2131361944;
			
			// aapt resource value: 0x7f0a0099
			public const int chTeamDetCenter = 2131361945;
			
			// aapt resource value: 0x7f0a009a
			public const int eventLayout = 2131361946;
			
			// aapt resource value: 0x7f0a009b
			public const int flag = 2131361947;
			
			// aapt resource value: 0x7f0a009c
			public const int group1 = 2131361948;
			
			// aapt resource value: 0x7f0a009d
			public const int group2 = 2131361949;
			
			// aapt resource value: 0x7f0a009e
			public const int imgEmail = 2131361950;
			
			// aapt resource value: 0x7f0a009f
			public const int imgFacebook = 2131361951;
			
			// aapt resource value: 0x7f0a00a0
			public const int imgLogo = 2131361952;
			
			// aapt resource value: 0x7f0a00a1
			public const int imgTeamDetCall = 2131361953;
			
			// aapt resource value: 0x7f0a00a2
			public const int imgTeamDetCountry = 2131361954;
			
			// aapt resource value: 0x7f0a00a3
			public const int imgTeamDetResults = 2131361955;
			
			// aapt resource value: 0x7f0a00a4
			public const int imgTeamDetWWW = 2131361956;
			
			// aapt resource value: 0x7f0a00a5
			public const int imgTwitter = 2131361957;
			
			// aapt resource value: 0x7f0a00a6
			public const int imgWWW = 2131361958;
			
			// aapt resource value: 0x7f0a00a7
			public const int imperial = 2131361959;
			
			// aapt resource value: 0x7f0a00a8
			public const int Key = 2131361960;
			
			// aapt resource value: 0x7f0a00a9
			public const int lstActivities = 2131361961;
			
			// aapt resource value: 0x7f0a00aa
			public const int lstEvents = 2131361962;
			
			// aapt resource value: 0x7f0a00ab
			public const int map_hybrid = 2131361963;
			
			// aapt resource value: 0x7f0a00ac
			public const int map_marine = 2131361964;
			
			// aapt resource value: 0x7f0a00ad
			public const int map_satellite = 2131361965;
			
			// aapt resource value: 0x7f0a00ae
			public const int map_standard = 2131361966;
			
			// aapt resource value: 0x7f0a00af
			public const int mapgroup = 2131361967;
			
			// aapt resource value: 0x7f0a00b0
			public const int metric = 2131361968;
			
			// aapt resource value: 0x7f0a00b1
			public const int number = 2131361969;
			
			// aapt resource value: 0x7f0a00b2
			public const int okBtn = 2131361970;
			
			// aapt resource value: 0x7f0a00b3
			public const int radio_local = 2131361971;
			
			// aapt resource value: 0x7f0a00b4
			public const int rank = 2131361972;
			
			// aapt resource value: 0x7f0a00b5
			public const int search = 2131361973;
			
			// aapt resource value: 0x7f0a00b6
			public const int selectionButton = 2131361974;
			
			// aapt resource value: 0x7f0a00b7
			public const int StageListItemAltitude = 2131361975;
			
			// aapt resource value: 0x7f0a00b8
			public const int StageListItemClimb = 2131361976;
			
			// aapt resource value: 0x7f0a00b9
			public const int StageListItemDescend = 2131361977;
			
			// aapt resource value: 0x7f0a00ba
			public const int StageListItemDistance = 2131361978;
			
			// aapt resource value: 0x7f0a00bb
			public const int StageListItemTitle = 2131361979;
			
			// aapt resource value: 0x7f0a00bc
			public const int status = 2131361980;
			
			// aapt resource value: 0x7f0a00bd
			public const int team = 2131361981;
			
			// aapt resource value: 0x7f0a00be
			public const int teamName = 2131361982;
			
			// aapt resource value: 0x7f0a00bf
			public const int teamResultList = 2131361983;
			
			// aapt resource value: 0x7f0a00c0
			public const int time_0 = 2131361984;
			
			// aapt resource value: 0x7f0a00c1
			public const int time_1 = 2131361985;
			
			// aapt resource value: 0x7f0a00c2
			public const int tsResultList = 2131361986;
			
			// aapt resource value: 0x7f0a00c3
			public const int tvDate = 2131361987;
			
			// aapt resource value: 0x7f0a00c4
			public const int tvDescription = 2131361988;
			
			// aapt resource value: 0x7f0a00c5
			public const int tvName = 2131361989;
			
			// aapt resource value: 0x7f0a00c6
			public const int txtTeamDetAltitude = 2131361990;
			
			// aapt resource value: 0x7f0a00c7
			public const int txtTeamDetBattery = 2131361991;
			
			// aapt resource value: 0x7f0a00c8
			public const int txtTeamDetDistanceGone = 2131361992;
			
			// aapt resource value: 0x7f0a00c9
			public const int txtTeamDetDistanceLeft = 2131361993;
			
			// aapt resource value: 0x7f0a00ca
			public const int txtTeamDetMembers = 2131361994;
			
			// aapt resource value: 0x7f0a00cb
			public const int txtTeamDetNextDistance = 2131361995;
			
			// aapt resource value: 0x7f0a00cc
			public const int txtTeamDetNumber = 2131361996;
			
			// aapt resource value: 0x7f0a00cd
			public const int txtTeamDetPrevDistance = 2131361997;
			
			// aapt resource value: 0x7f0a00ce
			public const int txtTeamDetRank = 2131361998;
			
			// aapt resource value: 0x7f0a00cf
			public const int txtTeamDetSpeed = 2131361999;
			
			// aapt resource value: 0x7f0a00d0
			public const int txtTeamDetStatus = 2131362000;
			
			// aapt resource value: 0x7f0a00d1
			public const int txtTeamDetToNextTC = 2131362001;
			
			// aapt resource value: 0x7f0a00d2
			public const int txtTeamDetUpdate = 2131362002;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			// aapt resource value: 0x7f040001
			public const int cancel_button_image_alpha = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int google_play_services_version = 2130968576;
			
			// aapt resource value: 0x7f040002
			public const int status_bar_notification_info_maxnum = 2130968578;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int Event = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int EventList = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int EventListItem = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int EventSplash = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int Main = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int MessageList = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int notification_action = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int notification_action_tombstone = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int notification_media_action = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int notification_media_cancel_action = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int notification_template_big_media = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int notification_template_big_media_custom = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int notification_template_big_media_narrow = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int notification_template_big_media_narrow_custom = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int notification_template_custom_big = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int notification_template_icon_group = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int notification_template_lines_media = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int notification_template_media = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int notification_template_media_custom = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int notification_template_part_chronometer = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int notification_template_part_time = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int Options = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int SelectionTeamList = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int stageListItem = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int teamCategoryListItem = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int TeamDetails = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int teamListItem = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int TeamResult = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int TSResult = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int EventListView = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int options = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int SelectionTeamView = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int SplashView = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int StageListItem = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int TeamDetailsView = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int TeamListItem = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int TeamListItemCategory = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int TeamResults = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int TSResults = 2130903078;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f050013
			public const int app_name = 2131034131;
			
			// aapt resource value: 0x7f050001
			public const int common_google_play_services_enable_button = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int common_google_play_services_enable_text = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int common_google_play_services_enable_title = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int common_google_play_services_install_button = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int common_google_play_services_install_text = 2131034117;
			
			// aapt resource value: 0x7f050006
			public const int common_google_play_services_install_title = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int common_google_play_services_notification_ticker = 2131034119;
			
			// aapt resource value: 0x7f050000
			public const int common_google_play_services_unknown_issue = 2131034112;
			
			// aapt resource value: 0x7f050008
			public const int common_google_play_services_unsupported_text = 2131034120;
			
			// aapt resource value: 0x7f050009
			public const int common_google_play_services_update_button = 2131034121;
			
			// aapt resource value: 0x7f05000a
			public const int common_google_play_services_update_text = 2131034122;
			
			// aapt resource value: 0x7f05000b
			public const int common_google_play_services_update_title = 2131034123;
			
			// aapt resource value: 0x7f05000c
			public const int common_google_play_services_updating_text = 2131034124;
			
			// aapt resource value: 0x7f05000d
			public const int common_google_play_services_wear_update_text = 2131034125;
			
			// aapt resource value: 0x7f05000e
			public const int common_open_on_phone = 2131034126;
			
			// aapt resource value: 0x7f05000f
			public const int common_signin_button_text = 2131034127;
			
			// aapt resource value: 0x7f050010
			public const int common_signin_button_text_long = 2131034128;
			
			// aapt resource value: 0x7f050012
			public const int hello = 2131034130;
			
			// aapt resource value: 0x7f050016
			public const int iTrackingOFF = 2131034134;
			
			// aapt resource value: 0x7f050015
			public const int iTrackingOn = 2131034133;
			
			// aapt resource value: 0x7f050014
			public const int iTrackingStart = 2131034132;
			
			// aapt resource value: 0x7f050018
			public const int mnuAbout = 2131034136;
			
			// aapt resource value: 0x7f050017
			public const int mnuOptions = 2131034135;
			
			// aapt resource value: 0x7f050011
			public const int status_bar_notification_info_overflow = 2131034129;
			
			// aapt resource value: 0x7f050019
			public const int legal = 2131034137;
			
			// aapt resource value: 0x7f05001a
			public const int notificationSticky = 2131034138;
			
			// aapt resource value: 0x7f05001b
			public const int options = 2131034139;
			
			// aapt resource value: 0x7f05001c
			public const int tracking_stopped = 2131034140;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f07000d
			public const int MyTheme = 2131165197;
			
			// aapt resource value: 0x7f070005
			public const int TextAppearance_Compat_Notification = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int TextAppearance_Compat_Notification_Info = 2131165190;
			
			// aapt resource value: 0x7f070000
			public const int TextAppearance_Compat_Notification_Info_Media = 2131165184;
			
			// aapt resource value: 0x7f07000b
			public const int TextAppearance_Compat_Notification_Line2 = 2131165195;
			
			// aapt resource value: 0x7f070004
			public const int TextAppearance_Compat_Notification_Line2_Media = 2131165188;
			
			// aapt resource value: 0x7f070001
			public const int TextAppearance_Compat_Notification_Media = 2131165185;
			
			// aapt resource value: 0x7f070007
			public const int TextAppearance_Compat_Notification_Time = 2131165191;
			
			// aapt resource value: 0x7f070002
			public const int TextAppearance_Compat_Notification_Time_Media = 2131165186;
			
			// aapt resource value: 0x7f070008
			public const int TextAppearance_Compat_Notification_Title = 2131165192;
			
			// aapt resource value: 0x7f070003
			public const int TextAppearance_Compat_Notification_Title_Media = 2131165187;
			
			// aapt resource value: 0x7f07000c
			public const int Theme_Splash = 2131165196;
			
			// aapt resource value: 0x7f070009
			public const int Widget_Compat_NotificationActionContainer = 2131165193;
			
			// aapt resource value: 0x7f07000a
			public const int Widget_Compat_NotificationActionText = 2131165194;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Styleable {
			
			public static int[] FontFamily = new int[] {
					2130771997,
					2130771998,
					2130771999,
					2130772000,
					2130772001,
					2130772002};
			
			// aapt resource value: 0
			public const int FontFamily_fontProviderAuthority = 0;
			
			// aapt resource value: 3
			public const int FontFamily_fontProviderCerts = 3;
			
			// aapt resource value: 4
			public const int FontFamily_fontProviderFetchStrategy = 4;
			
			// aapt resource value: 5
			public const int FontFamily_fontProviderFetchTimeout = 5;
			
			// aapt resource value: 1
			public const int FontFamily_fontProviderPackage = 1;
			
			// aapt resource value: 2
			public const int FontFamily_fontProviderQuery = 2;
			
			public static int[] FontFamilyFont = new int[] {
					16844082,
					16844083,
					16844095,
					2130772003,
					2130772004,
					2130772005};
			
			// aapt resource value: 0
			public const int FontFamilyFont_android_font = 0;
			
			// aapt resource value: 2
			public const int FontFamilyFont_android_fontStyle = 2;
			
			// aapt resource value: 1
			public const int FontFamilyFont_android_fontWeight = 1;
			
			// aapt resource value: 4
			public const int FontFamilyFont_font = 4;
			
			// aapt resource value: 3
			public const int FontFamilyFont_fontStyle = 3;
			
			// aapt resource value: 5
			public const int FontFamilyFont_fontWeight = 5;
			
			public static int[] LoadingImageView = new int[] {
					2130771991,
					2130771992,
					2130771993};
			
			// aapt resource value: 2
			public const int LoadingImageView_circleCrop = 2;
			
			// aapt resource value: 1
			public const int LoadingImageView_imageAspectRatio = 1;
			
			// aapt resource value: 0
			public const int LoadingImageView_imageAspectRatioAdjust = 0;
			
			public static int[] MapAttrs = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983,
					2130771984,
					2130771985,
					2130771986,
					2130771987,
					2130771988,
					2130771989,
					2130771990};
			
			// aapt resource value: 16
			public const int MapAttrs_ambientEnabled = 16;
			
			// aapt resource value: 1
			public const int MapAttrs_cameraBearing = 1;
			
			// aapt resource value: 18
			public const int MapAttrs_cameraMaxZoomPreference = 18;
			
			// aapt resource value: 17
			public const int MapAttrs_cameraMinZoomPreference = 17;
			
			// aapt resource value: 2
			public const int MapAttrs_cameraTargetLat = 2;
			
			// aapt resource value: 3
			public const int MapAttrs_cameraTargetLng = 3;
			
			// aapt resource value: 4
			public const int MapAttrs_cameraTilt = 4;
			
			// aapt resource value: 5
			public const int MapAttrs_cameraZoom = 5;
			
			// aapt resource value: 21
			public const int MapAttrs_latLngBoundsNorthEastLatitude = 21;
			
			// aapt resource value: 22
			public const int MapAttrs_latLngBoundsNorthEastLongitude = 22;
			
			// aapt resource value: 19
			public const int MapAttrs_latLngBoundsSouthWestLatitude = 19;
			
			// aapt resource value: 20
			public const int MapAttrs_latLngBoundsSouthWestLongitude = 20;
			
			// aapt resource value: 6
			public const int MapAttrs_liteMode = 6;
			
			// aapt resource value: 0
			public const int MapAttrs_mapType = 0;
			
			// aapt resource value: 7
			public const int MapAttrs_uiCompass = 7;
			
			// aapt resource value: 15
			public const int MapAttrs_uiMapToolbar = 15;
			
			// aapt resource value: 8
			public const int MapAttrs_uiRotateGestures = 8;
			
			// aapt resource value: 9
			public const int MapAttrs_uiScrollGestures = 9;
			
			// aapt resource value: 10
			public const int MapAttrs_uiTiltGestures = 10;
			
			// aapt resource value: 11
			public const int MapAttrs_uiZoomControls = 11;
			
			// aapt resource value: 12
			public const int MapAttrs_uiZoomGestures = 12;
			
			// aapt resource value: 13
			public const int MapAttrs_useViewLifecycle = 13;
			
			// aapt resource value: 14
			public const int MapAttrs_zOrderOnTop = 14;
			
			public static int[] SignInButton = new int[] {
					2130771994,
					2130771995,
					2130771996};
			
			// aapt resource value: 0
			public const int SignInButton_buttonSize = 0;
			
			// aapt resource value: 1
			public const int SignInButton_colorScheme = 1;
			
			// aapt resource value: 2
			public const int SignInButton_scopeUris = 2;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
