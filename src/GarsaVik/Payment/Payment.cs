using UnityEngine;

namespace GarsaVik.Payment{
}
