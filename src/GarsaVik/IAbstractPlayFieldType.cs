/*
 * Callback invoked with the PlayFieldTypeInfo of the selected play-field type.
 */
using GarsaVik.GamePlay;

namespace GarsaVik{
	public interface IAbstractPlayFieldType 
	{
		void PlayFieldTypeSelected(PlayFieldTypeInfo pfTypeInfo);
	}
}
