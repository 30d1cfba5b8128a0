/*
 * Holds static network helpers with no shared state: a wrapper over Unity's Debug.Log, fixed
 * user-facing message strings, a lookup that turns server reply codes into display text, and
 * integer parameter constants.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using LitJson;
using Nettention.Proud;

public class Networks
{
	public static void Log( string msg ) { Debug.Log( msg ); }
	
	public class Msg
	{
		public const string NETWORK_DISABLED = "인터넷을 사용할 수 없습니다.\nYou can not use the Internet";
		public const string REGISTER_COMPLETED = "가입 완료 되었습니다.";
		public const string SERVER_NOT_CONNECTED = "서버연결 실패. 종료 후 재시도 해주세요";
		public const string LOW_VERSION = "버전이 낮아 실행할 수 없습니다";

		/// <summary>
		/// Compares the code case-sensitively against the known keys and returns the matching
		/// Korean text. An unmatched code, such as "timeout", comes back unchanged, so callers can
		/// always show the result. A null code matches no case and then throws at the Contains
		/// call.
		/// </summary>
		public static string Get( string comment ) 
		{
			switch( comment ) 
			{
			case "exist_user" :
				return "이미 존재하는 아이디";
			case "not_exist" :
				return "존재하지 않는 유저";
			case "not_password" :
				return "비밀번호 틀림";
			case "limit_quality" :
				return "최고등급 아이템은 합성불가";
			case "not_match_quality" :
				return "제물의 퀄리티가 모두 같아야 함";
			case "low_target_lv" :
				return "타깃 레벨이 적절하지 않음";
			case "limit_amount" :
				return "재료 아이템 부족";
			case "stage_id_error" :
				return "잘못된 스테이지 아이디";
			case "limit_gold" :
				return "골드부족";
			case "limit_cash" :
				return "캐시부족";
			case "limit_time" :
				return "시간이 남았음";
			case "limit_item" :
				return "아이템 부족";
			case "limit_grade" :
				return "진화 제한";
			case "limit_enchant" :
				return "강화 제한";
			case "limit_level" :
				return "레벨 부족";
			case "limit_stamina" :
				return "에너지가 부족합니다.";
			case "limit_token" :
				return "토큰 부족";
			case "limit_state" :
				return "열수 없는 상태";
			case "kind_error" :
				return "잘못된 보물상자 종류";
			case "buy_error" :
				return "이미 구매한 항목";
			}

			if( comment.Contains( "server_error" ) )
				return comment;

			return comment;
		}
	}

	public class Params
	{
		/// <summary>
		/// Being negative, this value cannot collide with TRUE or FALSE.
		/// </summary>
		public const int ALL = -1;

		/// <summary>
		/// Booleans are sent as the integers 1 and 0.
		/// </summary>
		public const int TRUE = 1;

		public const int FALSE = 0;
	}
}
