-- Harvest dash, the festival's mini game. A tap on the board plays a round while plays are left:
-- after half a second the round advances the festival and pays its prize into the gift box.
-- With no plays left, a tap offers a refill for rubies.

local function show(game)
  game.references.Status.text = 'coins ' .. game.funds .. ' | rubies ' .. game.storage
    .. ' | plays ' .. game.playCount .. '/' .. game.maxPlayCount
    .. ' | festival ' .. game.progress .. '/' .. game.finalThreshold
end

function onAwake(game)
  show(game)
  game.references.Close:onClick(function() destroy(game.gameObject) end)
  game:onPointerDown(function(game, x, y)
    if game:consumePlay(1) then
      game:schedule():wait(0.5, function(value, t) end):step(function(value)
        game:advance(1)
        game:applyResult(reward.prize, true)
        show(game)
      end):run(nil)
    else
      game:showConfirm('No plays left. Refill for ' .. game.recoveryCost .. ' rubies?', function(index)
        if index == 0 then game:recoverPlays() end
        show(game)
      end)
    end
    show(game)
  end)
end
