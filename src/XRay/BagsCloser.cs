using Airport;

namespace XRay
{
    public class BagsCloser {

       public BagOnTable bagOnTable;
        Counter counter;

        public BagsCloser(Counter counter)
        {
            this.counter = counter;
            bagOnTable = ServiceLocator.Services.Instanсe.Get<BagsController>().GetCurrentBagFromTable().GetComponent<BagOnTable>();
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
