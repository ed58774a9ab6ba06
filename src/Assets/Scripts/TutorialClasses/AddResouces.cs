/*
 * On Start, grants the player the food, wood, gem and stone amounts set in the Inspector as one
 * ResourcesAmount, once for each object instance.
 */
using TimeManagerEngine;
using UnityEngine;

public class AddResouces : MonoBehaviour
{
    public int food;
    public int wood;
    public int gem;
    public int stone;

    // Start is called before the first frame update
    void Start()
    {
        ResourcesAmount amount = new ResourcesAmount();
        amount.food = food;
        amount.wood = wood;
        amount.gem = gem;
        amount.stone = stone;
        Player.I.AddResources(amount, null);
    }
}
