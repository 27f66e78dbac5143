using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CharacterStateTests : GameTest
    {
        // Passport control: when Peppa's hand-over animation ends, her behaviour raises
        // "GiraffeChangeState" with "StampPassportState", and the giraffe (whose own Start skips
        // the base one) goes to stamping through its StateController1.
        [Fact]
        public void PeppasHandOverPutsTheGiraffeIntoStamping()
        {
            EventsManager.Instance.Dispose();
            var giraffe = new GameObject("Giraffe");
            var giraffeAnimator = giraffe.AddComponent<Animator>();
            giraffe.AddComponent<Giraffe1>();
            var peppa = new GameObject("Peppa");
            var peppaAnimator = peppa.AddComponent<Animator>();
            peppaAnimator.AddBehaviour<PeppaGivePassportBehaviour>("give_passport");
            Engine.Frame();

            peppaAnimator.Play("give_passport");
            Engine.Frame();
            Assert.False(giraffeAnimator.GetBool("StampPassport"));

            peppaAnimator.Play("idle");
            Engine.Frame();

            Assert.True(giraffeAnimator.GetBool("StampPassport"));
        }
    }
}
