using UnityEngine;

//THE SAME FLASH AS TAKE DAMAGE WITH ITS OWN TEXTURE
public class Shock : TakeDamage {
}
