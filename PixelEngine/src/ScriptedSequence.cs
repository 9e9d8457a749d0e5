/*
 * Start resets to step 0 and runs that step's StartAction. Each Update adds the frame's seconds
 * and moves through as many ended steps as it can, so steps that end at once chain within one
 * frame. Finished turns true when the index passes the last step.
 */
namespace PixelEngine
{
    /// <summary>
    /// Runs its Steps in order, one after the other.
    /// </summary>
    public class ScriptedSequence : PixObject
    {
        private bool running;
        private float stepSeconds;

        public SequenceStep[] Steps { get; set; }

        public bool Finished { get; private set; }

        public int CurrentStep { get; private set; }

        public void Start()
        {
            running = true;
            Finished = false;
            CurrentStep = 0;
            StartStep();
        }

        public override void Update(float secondsElapsed)
        {
            if (!running)
            {
                return;
            }
            stepSeconds += secondsElapsed;
            // running is checked first, so Steps is not indexed past its end once the last step
            // has ended.
            while (running && StepEnded(Steps[CurrentStep]))
            {
                CurrentStep++;
                StartStep();
            }
        }

        private void StartStep()
        {
            // The timer restarts for each step, so leftover time from the previous step does not
            // carry over.
            stepSeconds = 0;
            if (CurrentStep >= Steps.Length)
            {
                running = false;
                Finished = true;
                return;
            }
            Steps[CurrentStep].StartAction?.Invoke();
        }

        private bool StepEnded(SequenceStep step)
        {
            if (step.StepLengthSeconds > 0)
            {
                return stepSeconds >= step.StepLengthSeconds;
            }
            if (step.FinishCheck != null)
            {
                return step.FinishCheck(this);
            }
            return true;
        }
    }
}
