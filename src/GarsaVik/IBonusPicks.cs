/*
 * Receiver that fills a header from a GetBonusPicks result.
 */
using UnityEngine;
using GarsaVik.GamePlay;

namespace GarsaVik
{
    public interface IBonusPicks
    {
        void FillHeaderData(GetBonusPicks data);
       
    }
}
