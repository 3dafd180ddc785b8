/*
 * Resolves two strings into one PickSpriteAndTextDetail.
 */
namespace GarsaVik.GamePlay
{
	public interface IPickTextAndSprite
	{
		PickSpriteAndTextDetail GetPickTextAndSprite (string pp, string pt);
	}
}
