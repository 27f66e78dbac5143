/*
 * Drag-and-drop cash payment. A press picks the first "money" item under the pointer and plays a
 * pickup sound, holding drags it, and releasing checks for a "money_table" collider. The table
 * test updates the running sum through ChangeOddMoney and returns off-table items to their start.
 * A random drop sound follows, and input stops once isPaid is set.
 */
using UnityEngine;


public class MoneyPayment1 : AMoneyPayment
{

    protected override void Update()
    {
        base.Update();

        if (isPaid)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            LogicOfMovement();
        }

        if (Input.GetMouseButton(0))
        {
            LogicOfPressOnMoney();
        }

        if (Input.GetMouseButtonUp(0))
        {
            LogicOfStopMoving();
        }        
    }

    private string GetCoinSource()
    {
        // Random.Range with integers excludes the upper bound, so the value is 1 or 2 and one of
        // two clips is chosen.
        int value = Random.Range(1, 3);

        switch (value)
        {
            case 1:
                return "CoinDrop-2";
            case 2:
                return "CoinDrop-3";
            default:
                return null;
        }
    }

    /// <summary>
    /// Same as GetCoinSource, choosing between two bill clips.
    /// </summary>
    private string GetBillCountSource()
    {
        int value = Random.Range(1, 3);

        switch (value)
        {
            case 1:
                return "BillCount-2";
            case 2:
                return "BillCount-3";

            default:
                return null;
        }
    }


    protected override void LogicOfMovement()
    {
        Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector2 fingerPos = new Vector2(p.x, p.y);

        Collider2D[] colliders = Physics2D.OverlapPointAll(fingerPos);

        foreach (Collider2D col in colliders)
        {
            if (col.gameObject.tag == "money")
            {
                money = col.transform;

                var value = col.transform.gameObject.GetComponent<Money1>().moneyValue;

                // Values below 5 count as coins; for example 2 plays the coin sound and 10 the
                // bill sound.
                if (value < 5)
                {
                    SoundManager1.Instanse.Play("CoinDrop-1");
                }
                else
                {
                    SoundManager1.Instanse.Play("BillCount-1");
                }
                break;
            }
        }
    }

    private void LogicOfPressOnMoney()
    {
        if (money == null)
        {
            return;
        }

        Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector2 fingerPos = new Vector2(p.x, p.y);

        if (money != null)
        {
            money.transform.position = fingerPos;
        }
    }

    private void LogicOfStopMoving()
    {
        if (money == null)
        {
            return;
        }

        Money1 currentGameObject = money.GetComponent<Money1>();

        var isOnTableMoney = false;

        // Uses the item's own position, where it was dropped, rather than the pointer.
        var colliders = Physics2D.OverlapPointAll(money.transform.position);

        foreach (Collider2D col in colliders)
        {
            if (col.GetComponent<Collider2D>().gameObject.tag == "money_table")
            {
                isOnTableMoney = true;
            }
        }

        LogicOfCheckingIsOnTheTable(isOnTableMoney, currentGameObject);

        var value = currentGameObject.moneyValue;

        if (value < 5)
        {
            SoundManager1.Instanse.Play(GetCoinSource());
        }
        else
        {
            SoundManager1.Instanse.Play(GetBillCountSource());
        }

        money = null;

    }

    /// <summary>
    /// The isOnTable flag makes each item count once. Dropping a 5 on the table adds 5, and
    /// dragging it off again subtracts 5 and sends it home. An item dropped on the table stays
    /// where it was released.
    /// </summary>
    private void LogicOfCheckingIsOnTheTable(bool isTable, Money1 curMoney)
    {
        if (isTable)
        {
            if (!curMoney.isOnTable)
            {
                curMoney.isOnTable = !curMoney.isOnTable;

                ChangeOddMoney(curMoney.moneyValue);
            }

        }
        else
        {
            if (curMoney.isOnTable)
            {
                ChangeOddMoney(-curMoney.moneyValue);

                curMoney.isOnTable = !curMoney.isOnTable;
            }

            money.position = curMoney.moneyStartPos;
        }

    }
}
