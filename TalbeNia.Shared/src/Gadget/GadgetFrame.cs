using System.Collections.Generic;

namespace TalbeNia.Shared.Gadget
{
    /// <summary>A screen of settings (a frame), made of gadgets that each show some entities.</summary>
    public class GadgetFrame
    {
        public string ID { get; set; }
        public List<GadgetBase> ChildGadgets { get; private set; }

        public GadgetFrame()
        {
            ChildGadgets = new List<GadgetBase>();
        }
    }

    public class GadgetBase
    {
        public List<GadgetEntity> GadgetEntities { get; private set; }

        public GadgetBase()
        {
            GadgetEntities = new List<GadgetEntity>();
        }
    }

    public class GadgetEntity
    {
        public UserCommandInfo UserCommandInfo { get; set; }
    }

    /// <summary>What a user's value is written to: the message number.</summary>
    public class UserCommandInfo
    {
        public ushort TargetID { get; set; }
    }
}
