/*
 * Tracks progress through a fixed sequence of swipe directions and reports when the whole sequence
 * has been entered in order.
 */
using System.Collections.Generic;

// 정해진 순서의 스와이프 방향이 모두 입력되었는지 판정한다.
public class GestureCategory
{
    private int _index;
    private List<SwipeDirection> _directions = new List<SwipeDirection>();

    public GestureCategory(params SwipeDirection[] directions)
    {
        foreach (SwipeDirection direction in directions)
        {
            _directions.Add(direction);
        }
    }

    // 방향을 추가하고, 순서가 모두 채워지면 true를 반환한다.
    public bool Append(SwipeDirection direction)
    {
        // A direction that does not match is ignored without resetting progress. For the sequence
        // East, West: Append(East) sets _index to 1 and returns false, then Append(West) reaches
        // 2, wraps to 0 and returns true. The sequence needs at least one direction, or this
        // indexing throws.
        if (_directions[_index] == direction)
        {
            _index += 1;
            if (_index >= _directions.Count)
            {
                _index = 0;
                return true;
            }
        }
        return false;
    }

    public void Reset()
    {
        _index = 0;
    }
}
