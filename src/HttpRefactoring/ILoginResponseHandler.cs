/*
 * Login callback receiving a LoginStatus and alert info, and exposing a MonoBehaviour instance;
 * Success is zero.
 */
using UnityEngine;

namespace HttpRefactoring
{
	public interface ILoginResponseHandler
	{
		MonoBehaviour ResponseHandlerInstance { get; }
		void LoginResponse(LoginStatus status, GarsaVik.Notifications.AlertDialogInfo aInfo);
	}

	public enum LoginStatus
	{
		Success,
		Failed,
		Busy,
		Duplicate
	}
}
