/*
 * ObjectState wraps a value with a load state and change events, so consumers can tell whether
 * data is present and current. Update stores a value, marks it UpToDate and raises OnDataUpdated.
 * Invalidate moves UpToDate down to Loaded and raises OnNewDataAvailable. Clear resets to a new T
 * in the Unknown state. BeginUpdate only raises its event and leaves value and state as they are.
 */
namespace DataUtils
{
    public class ObjectState<T> where T : class, new()
    {
        public T Value;
        public ObjectStateEnum State;

        public event ObjectUpdateNotify OnDataBeginUpdated;
        public event ObjectUpdateNotify OnDataUpdated;
        public event ObjectInvalidateNotify OnNewDataAvailable;

        public ObjectState()
        {
            Value = new T();
            State = ObjectStateEnum.Unknown;
        }
        public ObjectState(T obj, ObjectStateEnum state)
        {
            Value = obj;
            State = state;
        }

        /// <summary>
        /// Converting a null ObjectState throws NullReferenceException, because Value is read with
        /// no check.
        /// </summary>
        public static implicit operator T(ObjectState<T> obj)
        {
            return obj.Value;
        }

        public void Clear()
        {
            Value = new T();
            State = ObjectStateEnum.Unknown;
        }

        public void BeginUpdate()
        {
            if (OnDataBeginUpdated != null)
                OnDataBeginUpdated();
        }
        
        public void Update(T obj)
        {
            Value = obj;
            State = ObjectStateEnum.UpToDate;
            if (OnDataUpdated != null)
                OnDataUpdated();
        }
        /// <summary>
        /// Returns false only when the state was UpToDate and an OnNewDataAvailable handler ran. It
        /// returns true otherwise, including when the state was moved to Loaded with no handler
        /// attached.
        /// </summary>
        public bool Invalidate()
        {
            if (IsUpToDate())
            {
                State = ObjectStateEnum.Loaded;
                if (OnNewDataAvailable != null)
                {
                    OnNewDataAvailable();
                    return false;
                }
            }
            return true;
        }

        public bool IsAvailable()
        {
            return (State == ObjectStateEnum.Avaliable 
                || State == ObjectStateEnum.Loaded 
                || State == ObjectStateEnum.UpToDate);
        }

        public bool IsLoaded()
        {
            // Unlike IsAvailable, this leaves out Avaliable and also requires a non-null Value.
            return (Value != null && (State == ObjectStateEnum.Loaded || State == ObjectStateEnum.UpToDate));
        }
        public bool IsUpToDate()
        {
            return (Value != null && State == ObjectStateEnum.UpToDate);
        }
    }
}
