/*
 * Closes the bag that was on the table when this object was built, as a dialog step that advances
 * the shared counter and reports no wait time.
 */
using Airport;

namespace XRay
{
    public class BagsCloser {

       public BagOnTable bagOnTable;
        Counter1 counter;

        public BagsCloser(Counter1 counter)
        {
            this.counter = counter;
            bagOnTable = ServiceLocator.Services.Instanсe.Get<BagsController1>().GetCurrentBagFromTable().GetComponent<BagOnTable>();
        }

        public float SetAnimation()
        {
            float offset = 0F;
            counter.Increment();
            bagOnTable.Close();
            return offset;
        }
    }
}
