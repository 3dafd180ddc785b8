/*
 * Read-only string properties for a login: Tocken, SecretKey, user name, email, password,
 * CouponId, Dob and Zip.
 */
namespace HttpRefactoring
{
	public interface ILoginCredentials
	{
		string Tocken { get; }
		string SecretKey { get; }
		string UserName { get; }
		string UserEmail { get; }
		string Password { get; }
		string CouponId { get; }
		string Dob { get; }
		string Zip { get; }
	}
}
