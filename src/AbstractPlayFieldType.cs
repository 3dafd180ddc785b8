using GarsaVik;
using System.Collections.Generic;
using UnityEngine;
using GarsaVik.GamePlay;
/// <summary>
/// Abstract class which would be used to fill the soccer or playfield data
/// </summary>

public abstract class AbstractPlayFieldType : MonoBehaviour
{
  //Play field type e.g. inputdrive, flashdrive etc
  protected IAbstractPlayFieldType _pfType;

  //Abstract method to be be overriden by the derived class to set the play field type list
  public abstract void FillPlayFieldTypeList(IAbstractPlayFieldType pfType, 
    List<PlayFieldTypeInfo> playFieldTypeList);

  /// <summary>
  /// This empty Start is private, so a derived class declaring its own Start hides it and Unity
  /// calls whichever one belongs to the concrete type.
  /// </summary>
  void Start()
  {

  }
}
