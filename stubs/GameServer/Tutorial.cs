// Stand-in for the game server: the player's tutorial. Data/tutorial.json holds the tutorial the player is in, its steps
// in order, the step that ends its first part, the lure it has the player upgrade, and the step the player has reached.
// A step is kept when it comes after the one reached; the last step ends the tutorial.
using System.Collections.Generic;
using Assets.Code.Model.Proto;

namespace GameServer
{
    public class Tutorial
    {
        private class Data
        {
            public string tutorialId { get; set; }
            public List<string> steps { get; set; }
            public string firstPartEnd { get; set; }
            public string lureToUpgrade { get; set; }
            public string step { get; set; }
        }

        private readonly Data data = Content.ReadData<Data>("tutorial.json");

        public Tutorial(Server server)
        {
            server.Handle<TutorialStatusRequest>((session, request) => Status());
            server.Handle<UpdateTutorialStepRequest>((session, request) =>
            {
                if (!Finished && data.steps.IndexOf(request.step) > data.steps.IndexOf(data.step))
                {
                    data.step = request.step;
                }
                return Status();
            });
        }

        private bool Finished
        {
            get { return data.step == data.steps[data.steps.Count - 1]; }
        }

        private TutorialStatusReply Status()
        {
            if (Finished)
            {
                return new TutorialStatusReply { firstPartFinished = true };
            }
            return new TutorialStatusReply
            {
                tutorialId = data.tutorialId,
                firstPartFinished = data.steps.IndexOf(data.step) >= data.steps.IndexOf(data.firstPartEnd),
                lureToUpgradeId = data.lureToUpgrade
            };
        }
    }
}
